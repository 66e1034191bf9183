/*
 * Represents the write acknowledgement a unit sends to the host, with an ack flag, flash address,
 * written data length, checksum status and a timestamp. One constructor builds the fields from
 * values and encodes them with FieldsToBuffer; the other decodes a received buffer with
 * BufferToFields. Each property setter re-encodes the whole buffer, so the fields and the bytes
 * stay in step after any change. ReadXml and WriteXml carry the same five values as attributes of
 * one element named after the command.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    [Serializable]
    [XmlRoot("Message")]
    public class U2HWriteAckMessage :
        BaseU2HMessage,
        IU2HWriteAckMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.WriteAck.Command;

        /// <summary>
        /// 1 + 4 + 2 + 1 from the table, plus six timestamp bytes and one checksum byte, gives 15.
        /// </summary>
        private static readonly int UNIT_U2H_WRITE_ACK_MESSAGE_SIZE =
            Fields.AckFlag.Size +
            Fields.FlashAddress.Size +
            Fields.WriteDataLength.Size +
            Fields.ChecksumStatus.Size +
            //TimeStamp Size
            6+
            //1 Byte for Checksum
            1;

        #region CONSTRUCTORS

        /// <summary>
        /// Defaults to zeros and the current local time.
        /// </summary>
        public U2HWriteAckMessage()
            : this(0, 0, 0, 0, 0, DateTime.Now)
        {
        }

        public U2HWriteAckMessage(
            uint uiUnitId,
            byte byAckFlag,
            uint iFlashAddress,
            short shDataLength,
            byte byChecksumStatus,
            DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            // Both constructors add the five fields in this same order.
            AddField(new UnitMessageFieldByte(Fields.AckFlag.Name, byAckFlag));
            // FlashAddress uses the base MessageFieldUInt, not UnitMessageFieldUInt, so its bytes
            // are not reversed the way WriteDataLength's are.
            AddField(new MessageFieldUInt(Fields.FlashAddress.Name, iFlashAddress));
            AddField(new UnitMessageFieldShort(Fields.WriteDataLength.Name, shDataLength));
            AddField(new UnitMessageFieldByte(Fields.ChecksumStatus.Name, byChecksumStatus));
            AddField(new TimeStampField(dtTimeStamp));

            // Encodes only after all five fields exist.
            FieldsToBuffer();
        }

        public U2HWriteAckMessage(
            byte[] bytarDallasMessage)
            : base(COMMAND, bytarDallasMessage)
        {
            AddField(new UnitMessageFieldByte(Fields.AckFlag.Name));
            AddField(new MessageFieldUInt(Fields.FlashAddress.Name));
            AddField(new UnitMessageFieldShort(Fields.WriteDataLength.Name));
            AddField(new UnitMessageFieldByte(Fields.ChecksumStatus.Name));
            // The literal must match TimeStampField.NAME, because the TimeStamp property looks the
            // field up by that string.
            AddField(new TimeStampField("TimeStamp"));

            // Decodes the received bytes into the defaults just added.
            BufferToFields();
        }

        #endregion

        #region SETTERS / GETTERS

        public byte AckFlag
        {
            get { return (byte) this[Fields.AckFlag.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldByte) this[Fields.AckFlag.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public uint FlashAddress
        {
            get { return (uint) this[Fields.FlashAddress.Name].GetValue(); }
            set
            {
                ((MessageFieldUInt) this[Fields.FlashAddress.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short WriteDataLength
        {
            get { return (short) this[Fields.WriteDataLength.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldShort) this[Fields.WriteDataLength.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte ChecksumStatus
        {
            get { return (byte) this[Fields.ChecksumStatus.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldByte) this[Fields.ChecksumStatus.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime) this["TimeStamp"].GetValue(); }
            // Uses the DateTime overload of SetValue, not TimeStampField's byte-array override, so
            // sub-second parts stay in the stored value even though the six encoded bytes drop
            // them.
            set
            {
                ((TimeStampField) this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            // True only when the stored year is the current or previous local year.
            get { return ((ITimeStampField) this["TimeStamp"]).IsValid; }
        }

        #endregion

        #region XML Serialization

        public override int ConstantSize
        {
            // The base size plus the 15 bytes computed above.
            get { return base.ConstantSize + UNIT_U2H_WRITE_ACK_MESSAGE_SIZE; }
        }

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);

            // Moves to the element named after the command before reading its attributes.
            reader.ReadToElement(U2HWriteAckMessage.COMMAND.Name);

            // Each assignment goes through a property setter, so the buffer is re-encoded once per
            // attribute; a missing attribute makes Parse throw.
            AckFlag =byte.Parse(reader.GetAttribute(Fields.AckFlag.Name));
            FlashAddress = uint.Parse(reader.GetAttribute(Fields.FlashAddress.Name));
            WriteDataLength =  short.Parse(reader.GetAttribute(Fields.WriteDataLength.Name));
            ChecksumStatus = byte.Parse(reader.GetAttribute(Fields.ChecksumStatus.Name));
            // The timestamp is read in the invariant round-trip format. Older data written with the
            // current culture is still parsed with the current culture.
            string timeStamp = reader.GetAttribute("TimeStamp");
            DateTime parsedTimeStamp;
            if (!DateTime.TryParseExact(timeStamp, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out parsedTimeStamp))
                parsedTimeStamp = DateTime.Parse(timeStamp);
            TimeStamp = parsedTimeStamp;
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            // Base content is written first, matching ReadXml, which reads the base part before
            // looking for this element.
            base.WriteXml(writer);

            // Data
            writer.WriteStartElement(U2HWriteAckMessage.COMMAND.Name);
            writer.WriteAttributeString(Fields.AckFlag.Name, AckFlag.ToString());
            writer.WriteAttributeString(Fields.FlashAddress.Name, FlashAddress.ToString());
            writer.WriteAttributeString(Fields.WriteDataLength.Name, WriteDataLength.ToString());
            writer.WriteAttributeString(Fields.ChecksumStatus.Name, ChecksumStatus.ToString());
            // The invariant round-trip format reads back under any culture.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
