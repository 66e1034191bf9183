/*
 * Shared base for unit-to-host generic command messages, which keeps a fixed header of control
 * bits, message number, session number, timestamp, structure type and a two-byte checksum as
 * ordered fields. The building constructor fills those fields from values, and the byte
 * constructor adds empty fields of the same kinds in the same order. Every public or protected
 * setter writes one field and calls the overridden FieldsToBuffer, which recomputes the checksum
 * before the base serializes, so the stored header checksum follows every change. GetStructureType
 * reads the structure type straight from a raw buffer, and the XML methods round-trip the header
 * as attributes of one element.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Xml;

    using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
    using SOLRINEX.Framework.Protocol.Base.Message.Field;
    using SOLRINEX.Framework.Protocol.Base.Serialization;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    using SOLRINEX.Framework.Protocol.Unit.Message.Field;
    using SOLRINEX.Framework.Protocol.Unit.v57.Commands;
    using SOLRINEX.Framework.Protocol.Unit.v57.Message;
    using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
    using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;

    /// <summary>
    /// Generic Command Message structure:
    /// BYTES |     FIELD
    /// ------+------------------
    ///   1    ControlBit
    ///   1    MessageNumber
    ///   2    UnitSessionSN
    ///   8    Time (EMPLOYED ONLY IN UnitToHost messages)
    ///   2    StructureType
    ///   2    HeaderChecksum
    /// </summary>
    public abstract class U2HGenericCommandMessage : BaseU2HMessage, IU2HGenericCommandMessage
    {
        private const string CONTROL_BIT_FIELD_NAME = "ControlBit";

        private const string MESSAGE_NUMBER_FIELD_NAME = "MessageNumber";

        private const string STRUCTURE_TYPE_FIELD_NAME = "StructureType";

        private const string HEADER_CHECKSUM_FIELD_NAME = "HeaderChecksum";

        /// <summary>
        /// Byte offsets within the concatenated bytes of the first nine fields that FieldsToBuffer
        /// builds; the structure type is read from offset 20, the last two bytes before
        /// HEADER_LENGTH.
        /// </summary>
        private const int HEADER_LENGTH = 22;

        private const int STRUCTURE_TYPE_POSITION = 20;

        #region Constructors

        /// <summary>
        /// The message length comes from the command, not from the fields.
        /// </summary>
        protected U2HGenericCommandMessage(IBaseUnitCommand cmd, uint uiUnitId, byte byControlBit, byte byMsgNumber,
                ushort ushSessionNumber, DateTime dtTimeStamp, U2HGenericCommandStructureType eStructureType)
                : base(cmd, cmd.DataLength, uiUnitId, false)
        {
            AddField(new UnitMessageFieldByte(CONTROL_BIT_FIELD_NAME, byControlBit));
            AddField(new UnitMessageFieldByte(MESSAGE_NUMBER_FIELD_NAME, byMsgNumber));
            AddField(new UnitMessageFieldUShort(SSN.Name, ushSessionNumber));
            AddField(new TimeStampField(dtTimeStamp));
            AddField(new UnitMessageFieldShort(STRUCTURE_TYPE_FIELD_NAME, (short)eStructureType));
            // The two checksum bytes are left empty here and are computed by FieldsToBuffer.
            AddField(new UnitMessageFieldBuffer(HEADER_CHECKSUM_FIELD_NAME, 2));
        }

        protected U2HGenericCommandMessage(IBaseUnitCommand cmd, byte[] buffMessage)
                : base(cmd, buffMessage, false)
        {
            AddField(new UnitMessageFieldByte(CONTROL_BIT_FIELD_NAME));
            AddField(new UnitMessageFieldByte(MESSAGE_NUMBER_FIELD_NAME));
            AddField(new UnitMessageFieldUShort(SSN.Name));
            // This name must match the "TimeStamp" lookups in the TimeStamp and IsValidTimeStamp
            // properties.
            AddField(new TimeStampField("TimeStamp"));
            AddField(new UnitMessageFieldShort(STRUCTURE_TYPE_FIELD_NAME));
            AddField(new UnitMessageFieldBuffer(HEADER_CHECKSUM_FIELD_NAME, 2));
        }

        #endregion

        #region Methods

        protected override void FieldsToBuffer()
        {
            // Concatenates the serialized bytes of the fields at indexes 0 through 8; fewer than
            // 22 bytes here makes the loop below index out of range.
            var bytes = Enumerable.Range(0, 9).SelectMany(i => this[i].ToBuffer()).ToArray();
            byte[] checksum = new byte[2];
            checksum[0] = bytes[3];
            checksum[1] = bytes[4];
            // Byte 0 ends as the XOR of bytes 3, 5, 7 through 21, and byte 1 as the XOR of bytes
            // 4, 6 through 20, so bytes 0 to 2 are not covered. Example: bytes[3] = 0x01, bytes[5]
            // = 0x03 and all other covered bytes zero give checksum[0] = 0x02.
            for (int i = 5; i < HEADER_LENGTH; i += 2)
            {
                checksum[0] ^= bytes[i];
                // At i = 21, i + 1 would be 22, outside the header, so byte 1 is not updated on
                // the last pass.
                if (i < HEADER_LENGTH - 1)
                {
                    checksum[1] ^= bytes[i + 1];
                }
            }

            // Set before base.FieldsToBuffer so the serialized buffer carries the fresh checksum.
            HeaderChecksum = checksum;
            base.FieldsToBuffer();
        }

        #endregion

        #region Properties

        public byte ControlBit
        {
            get { return (byte)this[CONTROL_BIT_FIELD_NAME].GetValue(); }
            protected set
            {
                ((UnitMessageFieldByte)this[CONTROL_BIT_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public bool IsAckRequired
        {
            // Bit 0 of ControlBit; 0x03 sets both this flag and IsNakRequired.
            get { return ((ControlBit & 0x01) == 0x01); }
        }

        public bool IsNakRequired
        {
            get { return ((ControlBit & 0x02) == 0x02); }
        }

        public byte MessageNumber
        {
            get { return (byte)this[MESSAGE_NUMBER_FIELD_NAME].GetValue(); }
            protected set
            {
                ((UnitMessageFieldByte)this[MESSAGE_NUMBER_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        ushort IU2HGenericCommandMessage.SessionNumber
        {
            // The stored value is unboxed straight to ushort.
            get { return (ushort)this[SSN.Name].GetValue(); }
        }

        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the type of the structure.
        /// </summary>
        public short StructureType
        {
            get
            {
                return (short)this[STRUCTURE_TYPE_FIELD_NAME].GetValue();
            }

            protected set
            {
                ((UnitMessageFieldShort)this[STRUCTURE_TYPE_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The setter does not call FieldsToBuffer, because FieldsToBuffer itself assigns this
        /// property and would recurse.
        /// </summary>
        private byte[] HeaderChecksum
        {
            get { return (byte[])this[HEADER_CHECKSUM_FIELD_NAME].GetValue(); }
            set { ((UnitMessageFieldBuffer)this[HEADER_CHECKSUM_FIELD_NAME]).SetValue(value); }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        #endregion

        /// <summary>
        /// Works on a raw buffer, so the structure type is known without a message instance; a
        /// buffer shorter than 22 bytes makes Array.Copy throw.
        /// </summary>
        public static U2HGenericCommandStructureType GetStructureType(byte[] buffer)
        {
            var structureTypeBuffer = new byte[2];
            Array.Copy(buffer, STRUCTURE_TYPE_POSITION, structureTypeBuffer, 0, 2);
            // The two bytes are treated as big-endian and reversed for BitConverter on a
            // little-endian host: 0x00 0x05 becomes 0x05 0x00 and reads as 5.
            Array.Reverse(structureTypeBuffer);
            return (U2HGenericCommandStructureType)BitConverter.ToInt16(structureTypeBuffer, 0);
        }

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            MessageNumber = byte.Parse(reader.GetAttribute(MESSAGE_NUMBER_FIELD_NAME));
            // ushort.Parse rejects values above 65535 with an OverflowException, so the ushort
            // cast in the setter never wraps here.
            UnitSessionSN = ushort.Parse(reader.GetAttribute("UnitSessionSN"));
            ControlBit = byte.Parse(reader.GetAttribute(CONTROL_BIT_FIELD_NAME));
            StructureType = short.Parse(reader.GetAttribute(STRUCTURE_TYPE_FIELD_NAME));
            // The TimeStamp setter that follows runs FieldsToBuffer again, so the stored checksum
            // ends up recomputed from the fields rather than kept from this attribute.
            HeaderChecksum = Convert.FromBase64String(reader.GetAttribute(HEADER_CHECKSUM_FIELD_NAME));
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(MESSAGE_NUMBER_FIELD_NAME, MessageNumber.ToString());
            writer.WriteAttributeString("UnitSessionSN", UnitSessionSN.ToString());
            writer.WriteAttributeString(CONTROL_BIT_FIELD_NAME, ControlBit.ToString());
            writer.WriteAttributeString(STRUCTURE_TYPE_FIELD_NAME, StructureType.ToString());
            // Stored as Base64 text and decoded with Convert.FromBase64String in ReadXml.
            writer.WriteAttributeString(HEADER_CHECKSUM_FIELD_NAME, Convert.ToBase64String(HeaderChecksum));
            // Written in the round-trip format with the invariant culture, and read back in
            // ReadXml with DateTime.Parse under the invariant culture.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
