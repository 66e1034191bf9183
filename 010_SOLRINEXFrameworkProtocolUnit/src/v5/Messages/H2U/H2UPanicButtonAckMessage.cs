/*
 * Builds the host-to-unit acknowledgement for a panic button message, which carries no payload
 * fields of its own. The command descriptor supplies its name, data length and type identity, and
 * the base class holds the header and unit id. A message is created either from a unit id or by
 * parsing a received buffer. Its XML form is the base content followed by an empty element named
 * after the command.
 */
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using System.Xml;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    /// <summary>
    /// Represents a HostToUnit->PanicButtonAck Message.
    /// </summary>
    public class H2UPanicButtonAckMessage : BaseH2UMessage, IH2UPanicButtonAckMessage
    {
        #region Members

        /// <summary>
        /// Shared by both constructors and both XML methods, so the data length and the element
        /// name always come from the same command entry.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.PanicButtonAck.Command;
        private static H2UPanicButtonAckMessage s_Instance;
        public static H2UPanicButtonAckMessage Instance
        {
            get
            {
                // Created on first access with the default unit id of 0, then reused for every
                // later call.
                if (s_Instance == null)
                {
                    s_Instance = new H2UPanicButtonAckMessage();
                }
                return s_Instance;
            }
        }

        #endregion

        #region Constructors

        public static int GetMessageTypeId()
        {
            return H2UMessages.Messages.PanicButtonAck.MessageTypeId;
        }

        public static string GetMessageTypeName()
        {
            return H2UMessages.Messages.PanicButtonAck.MessageTypeName;
        }
        /// <summary>
        /// The unit id defaults to 0 and the payload length is taken from COMMAND.DataLength, so no
        /// fields are added afterwards.
        /// </summary>
        public H2UPanicButtonAckMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
        }

        /// <summary>
        /// This constructor builds the message fields from a given buffer.
        /// </summary>
        /// <param name="msgBuffer">The message buffer.</param>
        public H2UPanicButtonAckMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion
        #region Overrides

        /// <summary>
        /// Read XML
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // Only moves the reader onto the command element, since there are no attributes to
            // read.
            reader.ReadToElement(COMMAND.Name);
        }

        /// <summary>
        /// Write XML
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion
    }


}
