/*
 * Gives the Ack command a U2HAbstractDataMessage body, exposing the base's Data byte as
 * AckCommand; packing, unpacking and the timestamp all live in the base. Its XML adds one element
 * named after the command, written after the base's U2HDataMessage element and read back in the
 * same order.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public class U2HAckMessage :
        U2HAbstractDataMessage, IU2HAckMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Ack.Command;

        /// <summary>
        /// With no arguments the message has unit id 0, AckCommand 0 and the current time from
        /// FastDateTime.Now.
        /// </summary>
        public U2HAckMessage()
            : this(0, 0, FastDateTime.Now)
        {
        }

        public U2HAckMessage(uint uiUnitId, byte byteAckMessage, DateTime dtTimeStamp)
            : base(
                      COMMAND,
                      uiUnitId,
                      byteAckMessage,
                      dtTimeStamp
                )
        {
        }

        public U2HAckMessage(byte[] bytarAckMessage)
            : base(
                      COMMAND,
                      bytarAckMessage
                )
        {
        }

        public byte AckCommand
        {
            get { return Data; }
            // Goes through Data, so the buffer is repacked on every change.
            private set { Data = value; }
        }

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);

            // The base has already consumed the U2HDataMessage element, so the reader moves on to
            // the sibling named after the command.
            reader.ReadToElement(COMMAND.Name);

            AckCommand = byte.Parse(reader.GetAttribute(Fields.AckCommand.Name));
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.AckCommand.Name, AckCommand.ToString());

            writer.WriteEndElement();
        }
    }
}
