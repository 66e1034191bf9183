/*
 * Represents an acknowledgement message whose single data byte is exposed as AckCommand and which
 * is bound to the Ack descriptor from U2HMessages. Its XML adds an element named after that
 * command, holding the byte as an attribute.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Utils.Time;


namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HAckMessage : U2HAbstractDataMessage, IU2HAckMessage
    {
		/// <summary>
		/// A zero unit, a zero byte and the current time act as defaults, and ReadXml later
		/// replaces all three.
		/// </summary>
		public U2HAckMessage() : this(0, 0, FastDateTime.Now) { }

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Ack.Command;
        public U2HAckMessage(UInt32 uiUnitId, byte byteAckMessage, DateTime dtTimeStamp)
            : base(COMMAND, uiUnitId, byteAckMessage, dtTimeStamp)
        {
        }
       
        public U2HAckMessage(byte[] bytarAckMessage) :
            base(COMMAND, bytarAckMessage)
        {
        }

        #region AckMessage interface implementation
		public byte AckCommand
        {
            get { return Data; }
            private set { Data = value; }
        }
        #endregion

        #region IXmlSerializable interface implementation
        override public void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // The element name comes from COMMAND.Name, so renaming the Ack entry in U2HMessages
            // changes the XML this reads and writes.
            reader.ReadToElement(COMMAND.Name);
            AckCommand = byte.Parse(reader.GetAttribute(Fields.AckCommand.Name));
        }

        override public void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.AckCommand.Name, AckCommand.ToString());
            writer.WriteEndElement();
        }
        #endregion
    }
}
