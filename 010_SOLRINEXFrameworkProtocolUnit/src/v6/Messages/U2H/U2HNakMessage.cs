/*
 * Builds and parses a unit's negative acknowledgement, which carries a byte naming the refused
 * command, a byte error code and a time stamp. These are held as named fields that the base class
 * turns into a buffer and back. Each constructor adds the three fields in payload order and then
 * calls FieldsToBuffer or BufferToFields. The getters read the fields by name, and ReadXml and
 * WriteXml map them to attributes of one element named after the command.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// Negative acknowledgement from a unit: the command it refused and the error code.
    /// The payload is the fields below in this order, big-endian, then a 6-byte timestamp.
    /// </summary>
    public class U2HNakMessage : BaseU2HMessage, IU2HNakMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Nak.Command;

        /// <summary>
        /// Payload bytes beyond the base message: the two one-byte fields, the time stamp's SIZE
        /// and one more byte. ConstantSize adds this to base.ConstantSize.
        /// </summary>
        private static readonly int MESSAGE_SIZE = Fields.AckCommand.Size + Fields.ErrorCode.Size + TimeStampField.SIZE + 1;

        public U2HNakMessage()
            : this(0u, (byte)0, (byte)0, FastDateTime.Now)
        {
        }

        public U2HNakMessage(uint uiUnitId, byte ackCommand, byte errorCode, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            // The AddField order is the wire order. It must match the buffer constructor below, or
            // parsed values land in the wrong fields.
            AddField(new UnitMessageFieldByte(Fields.AckCommand.Name, ackCommand));
            AddField(new UnitMessageFieldByte(Fields.ErrorCode.Name, errorCode));
            AddField(new TimeStampField(dtTimeStamp));

            FieldsToBuffer();
        }

        /// <summary>
        /// Parses a received message; the fields are added in the same order, then filled.
        /// </summary>
        public U2HNakMessage(byte[] buffer)
            : base(COMMAND, buffer)
        {
            AddField(new UnitMessageFieldByte(Fields.AckCommand.Name));
            AddField(new UnitMessageFieldByte(Fields.ErrorCode.Name));
            AddField(new TimeStampField());

            BufferToFields();
        }

        public byte AckCommand
        {
            get { return (byte)this[Fields.AckCommand.Name].GetValue(); }
        }

        public byte ErrorCode
        {
            get { return (byte)this[Fields.ErrorCode.Name].GetValue(); }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this[TimeStampField.NAME].GetValue(); }
        }

        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField)this[TimeStampField.NAME]).IsValid; }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + MESSAGE_SIZE; }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Each attribute goes through byte.Parse, which throws if the attribute is missing or
            // its value is above 255, such as "300". RoundtripKind keeps the Kind that the "o"
            // format in WriteXml writes, so a UTC stamp comes back as UTC.
            reader.ReadToElement(COMMAND.Name);
            ((UnitMessageFieldByte)this[Fields.AckCommand.Name]).SetValue(byte.Parse(reader.GetAttribute(Fields.AckCommand.Name)));
            ((UnitMessageFieldByte)this[Fields.ErrorCode.Name]).SetValue(byte.Parse(reader.GetAttribute(Fields.ErrorCode.Name)));
            ((TimeStampField)this[TimeStampField.NAME]).SetValue(DateTime.Parse(reader.GetAttribute(TimeStampField.NAME), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
            // Rebuilds the buffer from the new field values, so the buffer and the fields agree
            // after the read.
            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.AckCommand.Name, AckCommand.ToString());
            writer.WriteAttributeString(Fields.ErrorCode.Name, ErrorCode.ToString());
            writer.WriteAttributeString(TimeStampField.NAME, TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
