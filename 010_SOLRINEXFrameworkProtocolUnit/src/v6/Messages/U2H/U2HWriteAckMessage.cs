/*
 * Represents a unit-to-host acknowledgement of a flash write: an ack flag, the flash address, the
 * written length, a status byte and a timestamp. The U2HWriteAckError constructor derives the flag
 * and the status byte from the error and hands off to the obsolete byte-based constructor, which
 * adds the five fields and encodes them. The byte-array constructor decodes a received buffer
 * instead. IsNack and NackError are typed views over the obsolete AckFlag and ChecksumStatus
 * properties, which hold the stored bytes. WriteXml stores the timestamp in the invariant
 * round-trip format, and ReadXml also accepts culture-formatted text.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    using System;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Serialization;

    using SOLRINEX.Framework.Protocol.Base.Message.Field;
    using SOLRINEX.Framework.Protocol.Base.Serialization;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
    using SOLRINEX.Framework.Protocol.Unit.v6.Message;
    using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
    using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
    using SOLRINEX.Framework.Utils.Time;

    public class U2HWriteAckMessage : BaseU2HMessage, IU2HWriteAckMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.WriteAck.Command;
        /// <summary>
        /// Payload bytes beyond the base: the four field sizes plus the fixed constants 6 and 1.
        /// </summary>
        private static readonly int UNIT_U2H_WRITE_ACK_MESSAGE_SIZE = Fields.AckFlag.Size + Fields.FlashAddress.Size + Fields.WriteDataLength.Size + Fields.ChecksumStatus.Size + 6 + 1;

        /// <summary>
        /// Default: unit 0, ack flag 0 (so IsNack is true), address 0, length 0, status 0, and the
        /// current time.
        /// </summary>
        public U2HWriteAckMessage() : this(0u, (byte)0, 0u, (short)0, (byte)0, FastDateTime.Now)
        {
        }

        /*!
         * Creates a new U2H Write Acknowledgement message with the specified parameters.
         * @param uiUnitId The Unit ID of the sender of the message.
         * @param flashAddress The flash address of the written data.
         * @param dataLength The length of the data written.  Set to zero if the host had an NACK response.
         * @param nackError If and NACK is returned, this choice will indicate the reason the NACK was returned
         * (success being the alternative when an ACK is returned), otherwise -1.
         * @param timeStamp The time of when the message was received.
         */
        public U2HWriteAckMessage(uint uiUnitId, uint flashAddress, short dataLength, U2HWriteAckError nackError, DateTime timeStamp)
            : this(uiUnitId, (byte)(nackError == U2HWriteAckError.NoError ? 1 : 0), flashAddress, dataLength, (byte)nackError, timeStamp)
        {
        }

        /// <summary>
        /// The only constructor that builds the fields from values; the U2HWriteAckError overload
        /// and the default constructor both chain here. For example, NoError gives byAckFlag 1, any
        /// other error gives 0, and the error's numeric value becomes byChecksumStatus.
        /// </summary>
        [Obsolete("Please use the constructor overload that accepts a U2HWriteAckError parameter.")]
        public U2HWriteAckMessage(uint uiUnitId, byte byAckFlag, uint iFlashAddress, short shDataLength, byte byChecksumStatus, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldByte(Fields.AckFlag.Name, byAckFlag));
            AddField(new MessageFieldUInt(Fields.FlashAddress.Name, iFlashAddress));
            AddField(new UnitMessageFieldShort(Fields.WriteDataLength.Name, shDataLength));
            AddField(new UnitMessageFieldByte(Fields.ChecksumStatus.Name, byChecksumStatus));
            AddField(new TimeStampField(dtTimeStamp));

            FieldsToBuffer();
        }
        
        /// <summary>
        /// Decodes a received buffer: the five fields are added in the same order as the value
        /// constructor, and BufferToFields fills them.
        /// </summary>
        public U2HWriteAckMessage(byte[] bytarDallasMessage)
            : base(COMMAND, bytarDallasMessage)
        {
            AddField(new UnitMessageFieldByte(Fields.AckFlag.Name));
            AddField(new MessageFieldUInt(Fields.FlashAddress.Name, 0));
            AddField(new UnitMessageFieldShort(Fields.WriteDataLength.Name));
            AddField(new UnitMessageFieldByte(Fields.ChecksumStatus.Name));
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        /// <summary>
        /// Raw flag byte: 0 means NACK, and any other value counts as ACK through IsNack.
        /// </summary>
        [Obsolete("Please use the IsNack property instead.")]
        public byte AckFlag
        {
            get
            {
                return (byte)this[Fields.AckFlag.Name].GetValue();
            }
            set
            {
                ((UnitMessageFieldByte)this[Fields.AckFlag.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Example: an AckFlag of 0 reads as true, while 1 or 2 read as false. Setting true stores
        /// 0 and setting false stores 1, and the buffer is re-encoded through AckFlag.
        /// </summary>
        public bool IsNack
        {
            get
            {
                return AckFlag == 0;
            }
            set
            {
                AckFlag = (byte)(value ? 0 : 1);
            }
        }

        public uint FlashAddress
        {
            get
            {
                return (uint)this[Fields.FlashAddress.Name].GetValue();
            }
            set
            {
                ((MessageFieldUInt)this[Fields.FlashAddress.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short WriteDataLength
        {
            get
            {
                return (short)this[Fields.WriteDataLength.Name].GetValue();
            }
            set
            {
                ((UnitMessageFieldShort)this[Fields.WriteDataLength.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Raw status byte. NackError casts it to and from U2HWriteAckError, so a byte with no
        /// matching enum member still comes back as that number.
        /// </summary>
        [Obsolete("Please use the NackError property instead.")]
        public byte ChecksumStatus
        {
            get
            {
                return (byte)this[Fields.ChecksumStatus.Name].GetValue();
            }
            set
            {
                ((UnitMessageFieldByte)this[Fields.ChecksumStatus.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public U2HWriteAckError NackError
        {
            get
            {
                return (U2HWriteAckError)ChecksumStatus;
            }
            set
            {
                ChecksumStatus = (byte)value;
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return (DateTime)this["TimeStamp"].GetValue();
            }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The timestamp field's own validity flag; TimeStamp returns the stored value without
        /// checking it.
        /// </summary>
        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_WRITE_ACK_MESSAGE_SIZE;
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // Sets the raw AckFlag and ChecksumStatus bytes, so the XML carries the stored bytes
            // rather than the typed views. Each Parse throws on a missing attribute or an
            // out-of-range value, such as 256 for a byte.
            AckFlag = byte.Parse(reader.GetAttribute(Fields.AckFlag.Name));
            FlashAddress = uint.Parse(reader.GetAttribute(Fields.FlashAddress.Name));
            WriteDataLength = short.Parse(reader.GetAttribute(Fields.WriteDataLength.Name));
            ChecksumStatus = byte.Parse(reader.GetAttribute(Fields.ChecksumStatus.Name));
            // The timestamp is written in the invariant round-trip format; older culture-formatted
            // values are still read with the current culture.
            string timeStamp = reader.GetAttribute("TimeStamp");
            DateTime dtTimeStamp;
            // TryParseExact with "o" accepts only the round-trip form, and RoundtripKind keeps its
            // Kind. Any other text falls through to DateTime.Parse, which can still throw.
            TimeStamp = DateTime.TryParseExact(timeStamp, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dtTimeStamp) ? dtTimeStamp : DateTime.Parse(timeStamp);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.AckFlag.Name, AckFlag.ToString());
            writer.WriteAttributeString(Fields.FlashAddress.Name, FlashAddress.ToString());
            writer.WriteAttributeString(Fields.WriteDataLength.Name, WriteDataLength.ToString());
            writer.WriteAttributeString(Fields.ChecksumStatus.Name, ChecksumStatus.ToString());
            // The "o" format keeps all fractional ticks and the Kind, so the exact parse in
            // ReadXml restores the same value.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
