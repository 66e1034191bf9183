/*
 * Acknowledgement sent from a unit to the host: the single data byte of U2HAbstractDataMessage
 * carries AckCommand, and the command is the Ack entry of the U2HMessages table. A message can be
 * built from values, parsed from received bytes, or filled from XML.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HAckMessage : U2HAbstractDataMessage, IU2HAckMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Ack.Command;

        /// <summary>
        /// Defaults to unit id 0, a data byte of 0 and the local time at construction.
        /// </summary>
        public U2HAckMessage()
            : this(0, 0x00, DateTime.Now)
        {
        }

        public U2HAckMessage(uint uiUnitId, byte byteAckMessage, DateTime dtTimeStamp)
            : base(COMMAND, uiUnitId, byteAckMessage, dtTimeStamp)
        {
        }

        public U2HAckMessage(byte[] bytarAckMessage)
            : base(COMMAND, bytarAckMessage)
        {
        }

        /// <summary>
        /// Another name for Data. The private setter lets ReadXml restore the value and rebuilds
        /// the buffer through Data's setter.
        /// </summary>
        public byte AckCommand
        {
            get { return Data;}
            private set { Data = value; }
        }

        #region IXmlSerializable

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // Steps to the element, named after the command, that WriteXml writes after the base
            // elements.
            reader.ReadToElement(COMMAND.Name);
            AckCommand = Byte.Parse(reader.GetAttribute(Fields.AckCommand.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.AckCommand.Name, AckCommand.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }
}
