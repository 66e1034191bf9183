using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// U2H Reconnect message.<br></br>
    /// This message is used by the unit to notify the server that it had re-established its connection to the server<br></br>
    /// The message doesn't contains any other parameters.
    /// </summary>
    public class U2HReconnectMessage : U2HDefaultMessage, IU2HReconnectMessage
    {
        #region Members
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Reconnect.Command;
        #endregion Members

        #region Init

        /// <summary>
        /// Creates a U2H Reconnect message.
        /// </summary>
        /// <param name="uiUnitId">The unit ID of the respective message.</param>
        /// <param name="timepstamp">The message time stamp</param>
        public U2HReconnectMessage(uint uiUnitId, DateTime timepstamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, timepstamp)
        { }

        /// <summary>
        /// Creates a U2H Reconnect message.
        /// </summary>
        public U2HReconnectMessage() : this(0, DateTime.Now)
        { }

        /// <summary>
        /// Creates a U2H Reconnect message from a raw buffer, received from SIGFOX server (after decoding).
        /// </summary>
        /// <param name="msgBuffer">The raw buffer, after decoding was used (if applicable).</param>
        public U2HReconnectMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        { }
        #endregion

        /// <summary>
        /// The base fields are read first, then the reader moves to the empty command element,
        /// which has no attributes.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // The empty element must be written even though it carries nothing, because ReadXml
            // looks for it.
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }
    }
}
