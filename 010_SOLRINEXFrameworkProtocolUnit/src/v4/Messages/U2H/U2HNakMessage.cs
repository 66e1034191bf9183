/*
 * Represents the unit's negative acknowledgement, whose single data value is the refused command
 * byte. U2HAbstractDataMessage holds that value as Data and AckCommand exposes it. The XML methods
 * write and read it as a decimal attribute inside an element named after the command.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    /// <summary>
    /// Negative acknowledgement from the unit; like the Ack its data is the byte value of the
    /// command being refused.
    /// </summary>
    public class U2HNakMessage : U2HAbstractDataMessage
    {
        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Nak.Command;

        public U2HNakMessage()
            : this(0, 0)
        {
        }

        /// <summary>
        /// byteNakCommand becomes the message's data byte.
        /// </summary>
        public U2HNakMessage(UInt32 uiUnitId, byte byteNakCommand)
            : base(COMMAND, uiUnitId, byteNakCommand)
        {
        }

        public U2HNakMessage(byte[] bytarNakMessage)
            : base(COMMAND, bytarNakMessage)
        {
        }

        public byte AckCommand
        {
            get { return Data; }
            private set { Data = value; }
        }

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // byte.Parse throws if the attribute is missing or is outside 0 to 255.
            AckCommand = byte.Parse(reader.GetAttribute("AckCommand"));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString("AckCommand", AckCommand.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }
}
