/*
 * Represents the disconnect-power message from a unit, which adds no fields of its own.
 * U2HDefaultMessage handles the unit id, timestamp and bytes. The XML methods only write, or move
 * past, an empty element named after the command.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    [Serializable] 
    [XmlRoot("UI2MU2HDisconnectPowerMessage", Namespace="http://www.vendor.example/")] 
    public class U2HDisconnectPowerMessage : U2HDefaultMessage, IU2HDisconnectPowerMessage
    {
        #region CONSTANTS

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.DisconnectPower.Command;

        #endregion // CONSTANTS

        #region CTORs

        /// <summary>
        /// Default instance with unit 0 and the current time, filled by ReadXml.
        /// </summary>
        public U2HDisconnectPowerMessage() : this(0, FastDateTime.Now)
        { }

        /// <summary>
        /// This base takes the unit id first, and the length comes from the command's DataLength.
        /// </summary>
        public U2HDisconnectPowerMessage(UInt32 uiUnitId, DateTime timepstamp) : base(uiUnitId, COMMAND, COMMAND.DataLength, timepstamp)
        { }

        public U2HDisconnectPowerMessage(Byte[] msgBuffer) : base(COMMAND, msgBuffer)
        { }

        #endregion // CTORs

        #region IXmlSerializable implementation
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // Advances the reader to the empty command element that WriteXml writes; there are no
            // attributes to read.
            reader.ReadToElement(COMMAND.Name);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }
        #endregion // IXmlSerializable implementation
    }
}
