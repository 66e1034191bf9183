/*
 * Host-to-unit acknowledgement with no extra fields, built from the Ack table entry with id 0x01
 * and data length 1.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    /// <summary>
    /// 	<para>v5 ACK message.</para>
    /// </summary>
    public class H2UAckMessage : BaseH2UMessage, IH2UAckMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Ack.Command;

        /// <summary>
        /// Hides the base statics with parameterless versions that read the Ack entry directly, so
        /// callers need no command object.
        /// </summary>
        public new static int GetMessageTypeId()
        {
            return H2UMessages.Messages.Ack.MessageTypeId;
        }

        public new static string GetMessageTypeName()
        {
            return H2UMessages.Messages.Ack.MessageTypeName;
        }

        #region Overrides

        /// <summary>
        /// Passing true makes the buffer, checksum byte included, complete when the constructor
        /// returns.
        /// </summary>
        public H2UAckMessage(uint uiUnitId = 0) : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        
        {

        }

        /// <summary>
        /// Parses the buffer in the constructor; the unit id is left at 0.
        /// </summary>
        public H2UAckMessage(byte[] msgBuffer): base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion

        #region XML Serialization

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Empty command element placed after the closed root element; ReadXml moves to it by
            // name.
            writer.WriteStartElement(COMMAND.Name); // Message Type
            writer.WriteEndElement(); // Message Type
        }

        #endregion
    }
}
