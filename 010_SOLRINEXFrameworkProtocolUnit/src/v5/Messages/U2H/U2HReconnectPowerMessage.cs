using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// U2H ReconnectPower message.<br></br>
    /// The message doesn't contains any other parameters.
    /// </summary>
    public class U2HReconnectPowerMessage : U2HDefaultMessage, IU2HReconnectPowerMessage
    {
        #region Members
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ReconnectPower.Command;
        #endregion Members

        #region Init

        /// <summary>
        /// Creates a U2H ReConnectPower message.
        /// </summary>
        /// <param name="uiUnitId">The unit ID of the respective message.</param>
        /// <param name="timepstamp">The message time stamp</param>
        public U2HReconnectPowerMessage(uint uiUnitId, DateTime timepstamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, timepstamp)
        { }

        /// <summary>
        /// Creates a U2H ReconnectPower message.
        /// </summary>
        public U2HReconnectPowerMessage() : this(0, DateTime.Now)
        { }

        /// <summary>
        /// Creates a U2H ReconnectPower message from a raw buffer, received from SIGFOX server (after decoding).
        /// </summary>
        /// <param name="msgBuffer">The raw buffer, after decoding was used (if applicable).</param>
        public U2HReconnectPowerMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        { }
        #endregion

        /// <summary>
        /// Only the element is looked for; apart from the base fields there is nothing to read.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // An empty command element is written so the XML round-trips through ReadXml.
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }
    }
}
