/*
 * Models a unit-to-host acknowledgement of a flash write. It carries an ack flag byte, a flash
 * address, a data length, a checksum status byte and a timestamp, stored both as named fields and
 * as the base class's byte buffer. As in the other messages, constructors either decode a byte
 * buffer into registered fields or encode given values into a buffer, and each setter re-encodes
 * the buffer. IsNack, NackError and the enum constructor are views over the obsolete AckFlag and
 * ChecksumStatus bytes, which hold the actual data.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HWriteAckMessage : BaseU2HMessage, IU2HWriteAckMessage
    {
        #region Private and Static members

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.WriteAck.Command;
        /// <summary>
        /// Payload size is the sum of the four field sizes plus a fixed 7 bytes, added to the base
        /// size in ConstantSize.
        /// </summary>
        private static readonly int UNIT_U2H_WRITE_ACK_MESSAGE_SIZE = Fields.AckFlag.Size + Fields.FlashAddress.Size + Fields.WriteDataLength.Size + Fields.ChecksumStatus.Size + 6 + 1;

        #endregion

        #region Constructors

        /// <summary>
        /// Six arguments select the obsolete overload, so a default instance has AckFlag 0 and
        /// therefore reports IsNack as true.
        /// </summary>
        public U2HWriteAckMessage() : this(0, 0, 0, 0, 0, FastDateTime.Now) { }

        /// <summary>
        /// All field setup for encoding happens here; the enum-based constructor delegates to this
        /// one.
        /// </summary>
        [Obsolete("Please use the constructor overload that accepts a U2HWriteAckError parameter.")]
        public U2HWriteAckMessage(uint uiUnitId, byte byAckFlag, uint iFlashAddress, short shDataLength, byte byChecksumStatus, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            AddField(new UnitMessageFieldByte(Fields.AckFlag.Name, byAckFlag));
            AddField(new MessageFieldUInt(Fields.FlashAddress.Name, iFlashAddress));
            AddField(new UnitMessageFieldShort(Fields.WriteDataLength.Name, shDataLength));
            AddField(new UnitMessageFieldByte(Fields.ChecksumStatus.Name, byChecksumStatus));
            AddField(new TimeStampField(dtTimeStamp));

            FieldsToBuffer();
        }
        /// <summary>
        /// AckFlag becomes 1 only when nackError is U2HWriteAckError.Ack, otherwise 0, and the enum
        /// value itself is stored as the checksum status byte. For example, passing Ack gives
        /// AckFlag 1, IsNack false and ChecksumStatus equal to (byte)U2HWriteAckError.Ack.
        /// </summary>
        public U2HWriteAckMessage(uint uiUnitId, uint flashAddress, short dataLength, U2HWriteAckError nackError, DateTime timeStamp)
            : this(uiUnitId, nackError == U2HWriteAckError.Ack ? (byte)1 : (byte)0, flashAddress, dataLength, (byte)nackError, timeStamp)
        {
        }

        /// <summary>
        /// Registers the fields and then decodes the received bytes into them; FlashAddress is
        /// created with an explicit 0, which the decode then overwrites.
        /// </summary>
        public U2HWriteAckMessage(byte[] bytarDallasMessage)
            : base(COMMAND, bytarDallasMessage, false)
        {
            AddField(new UnitMessageFieldByte(Fields.AckFlag.Name));
            AddField(new MessageFieldUInt(Fields.FlashAddress.Name, 0));
            AddField(new UnitMessageFieldShort(Fields.WriteDataLength.Name));
            AddField(new UnitMessageFieldByte(Fields.ChecksumStatus.Name));
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        #endregion

        #region Properties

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
        /// Only an AckFlag of 0 counts as a nack, so any nonzero byte reads as an ack. The setter
        /// stores 0 or 1 through AckFlag, which re-encodes the buffer.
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

        /// <summary>
        /// Casts the raw byte directly to the enum type, so a byte with no named member still
        /// yields a value without any error.
        /// </summary>
        public U2HWriteAckError NackError
        {
            get { return (U2HWriteAckError)ChecksumStatus; }
            set { ChecksumStatus = (byte) value; }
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

        public bool IsValidTimeStamp { get { return ((TimeStampField)this["TimeStamp"]).IsValid; } }

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_WRITE_ACK_MESSAGE_SIZE;
            }
        }
        #endregion

        #region XML

        /// <summary>
        /// Each setter re-encodes the buffer as it is called. If a parse throws partway through,
        /// the fields read before it keep their new values. byte.Parse, uint.Parse and short.Parse
        /// throw on a missing, non-numeric or out-of-range attribute.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            AckFlag = byte.Parse(reader.GetAttribute(Fields.AckFlag.Name));
            FlashAddress = uint.Parse(reader.GetAttribute(Fields.FlashAddress.Name));
            WriteDataLength = short.Parse(reader.GetAttribute(Fields.WriteDataLength.Name));
            ChecksumStatus = byte.Parse(reader.GetAttribute(Fields.ChecksumStatus.Name));
            // The timestamp is read in the invariant round-trip format. Older data written with the
            // current culture is still parsed with the current culture.
            string timeStamp = reader.GetAttribute("TimeStamp");
            DateTime parsedTimeStamp;
            // A value in the older current-culture format fails this exact match and falls back to
            // DateTime.Parse, which throws if it cannot read it either.
            if (!DateTime.TryParseExact(timeStamp, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out parsedTimeStamp))
                parsedTimeStamp = DateTime.Parse(timeStamp);
            TimeStamp = parsedTimeStamp;
        }

        /// <summary>
        /// The ack flag and checksum status are written as raw numbers rather than enum names,
        /// which matches the byte.Parse calls in ReadXml.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.AckFlag.Name, AckFlag.ToString());
            writer.WriteAttributeString(Fields.FlashAddress.Name, FlashAddress.ToString());
            writer.WriteAttributeString(Fields.WriteDataLength.Name, WriteDataLength.ToString());
            writer.WriteAttributeString(Fields.ChecksumStatus.Name, ChecksumStatus.ToString());
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
