/*
 * Supplies the shared header of unit-to-host generic command messages: control bit, message
 * number, session number, time stamp, structure type and a two-byte header checksum, added after
 * the base class's fields. A derived class calls one of the two protected constructors, adds its
 * payload fields, then calls FieldsToBuffer (value path) or BufferToFields (bytes path).
 * FieldsToBuffer recomputes the header checksum from the serialized first nine fields before the
 * base writes the buffer, and the setters call it, so the checksum follows each change.
 * GetStructureType reads the structure type straight from a raw buffer without building a message.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;


namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public abstract class U2HGenericCommandMessage : BaseU2HMessage, IU2HGenericCommandMessage
    {
        #region Constants

        protected const string CONTROL_BIT_FIELD_NAME = "ControlBit";
        protected const string MESSAGE_NUMBER_FIELD_NAME = "MessageNumber";
        protected const string SESSION_NUMBER_FIELD_NAME = "SessionNumber";
        protected const string STRUCTURE_TYPE_FIELD_NAME = "StructureType";
        protected const string HEADER_CHECKSUM_FIELD_NAME = "HeaderChecksum";

        /// <summary>
        /// Bytes 0 to 21 of the serialized first nine fields; the header checksum covers bytes 3
        /// through 21 of them.
        /// </summary>
        protected const int HEADER_LENGTH = 22;

        /// <summary>
        /// Byte offset of the two-byte structure type in a raw message; GetStructureType reads it
        /// high byte first.
        /// </summary>
        private const int STRUCTURE_TYPE_POSITION = 20;

        #endregion

        #region Constructors

        /// <summary>
        /// This constructor does not serialize. The derived constructor adds its payload fields and
        /// then calls FieldsToBuffer, which needs at least 22 bytes from the first nine fields.
        /// </summary>
        protected U2HGenericCommandMessage(IBaseUnitCommand cmd, uint uiUnitId, byte byControlBit, byte byMsgNumber, ushort ushSessionNumber, DateTime dtTimeStamp, U2HGenericCommandStructureType eStructureType)
            : base(cmd, cmd.DataLength, uiUnitId, false)
        {
            AddField(new UnitMessageFieldByte(CONTROL_BIT_FIELD_NAME, byControlBit));
            AddField(new UnitMessageFieldByte(MESSAGE_NUMBER_FIELD_NAME, byMsgNumber));
            AddField(new UnitMessageFieldUShort(SESSION_NUMBER_FIELD_NAME, ushSessionNumber));
            AddField(new TimeStampField(dtTimeStamp));
            AddField(new UnitMessageFieldShort(STRUCTURE_TYPE_FIELD_NAME, (short)eStructureType));
            AddField(new SOLRINEX.Framework.Protocol.Unit.Message.Field.UnitMessageFieldBuffer(HEADER_CHECKSUM_FIELD_NAME, 2));
        }

        /// <summary>
        /// Adds the same fields in the same order as the value constructor. Parsing is left to the
        /// derived constructor's BufferToFields call, made once its payload fields exist.
        /// </summary>
        protected U2HGenericCommandMessage(IBaseUnitCommand cmd, byte[] buffMessage)
            : base(cmd, buffMessage, false)
        {
            AddField(new UnitMessageFieldByte(CONTROL_BIT_FIELD_NAME));
            AddField(new UnitMessageFieldByte(MESSAGE_NUMBER_FIELD_NAME));
            AddField(new UnitMessageFieldUShort(SESSION_NUMBER_FIELD_NAME));
            AddField(new TimeStampField("TimeStamp"));
            AddField(new UnitMessageFieldShort(STRUCTURE_TYPE_FIELD_NAME));
            AddField(new SOLRINEX.Framework.Protocol.Unit.Message.Field.UnitMessageFieldBuffer(HEADER_CHECKSUM_FIELD_NAME, 2));
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Concatenates fields 0 to 8 and XORs alternate header bytes: checkSum[0] covers bytes 3,
        /// 5, 7 … 21 and checkSum[1] covers bytes 4, 6 … 20. Example: if, among the odd bytes, only
        /// byte 3 is 0x10 and byte 5 is 0x01, checkSum[0] is 0x11. The result is stored before
        /// base.FieldsToBuffer, so the written buffer holds the new checksum.
        /// </summary>
        protected override void FieldsToBuffer()
        {
            byte[] bytes = Enumerable.Range(0, 9).SelectMany(i => this[i].ToBuffer()).ToArray();

            byte[] checkSum = new byte[2];
            checkSum[0] = bytes[3]; // DataLength
            checkSum[1] = bytes[4]; // DeviceType
            for (int i = 5; i < HEADER_LENGTH; i += 2)
            {
                checkSum[0] = (byte)(checkSum[0] ^ bytes[i]);

                // On the last pass i is 21, so i + 1 would be 22, beyond the checksummed header;
                // only checkSum[0] is updated then.
                if (i < HEADER_LENGTH - 1)
                    checkSum[1] = (byte)(checkSum[1] ^ bytes[i + 1]);
            }

            // The HeaderChecksum setter does not re-serialize, which keeps this method from
            // calling itself.
            HeaderChecksum = checkSum;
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

        /// <summary>
        /// These read bits 0 and 1 of ControlBit; a value of 3 makes both true, and 2 makes only
        /// IsNakRequired true.
        /// </summary>
        public bool IsAckRequired { get { return (ControlBit & 1) == 1; } }
        public bool IsNakRequired { get { return (ControlBit & 2) == 2; } }

        public byte MessageNumber
        {
            get { return (byte)this[MESSAGE_NUMBER_FIELD_NAME].GetValue(); }
            protected set
            {
                ((UnitMessageFieldByte)this[MESSAGE_NUMBER_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ushort SessionNumber
        {
            get { return (ushort)this[SESSION_NUMBER_FIELD_NAME].GetValue(); }
            protected set
            {
                ((UnitMessageFieldUShort)this[SESSION_NUMBER_FIELD_NAME]).SetValue((UInt16)value);
                FieldsToBuffer();
            }
        }

        public short StructureType
        {
            get { return (short)this[STRUCTURE_TYPE_FIELD_NAME].GetValue(); }
            protected set
            {
                ((UnitMessageFieldShort)this[STRUCTURE_TYPE_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        private byte[] HeaderChecksum
        {
            get { return (byte[])this[HEADER_CHECKSUM_FIELD_NAME].GetValue(); }
            set
            {
                ((SOLRINEX.Framework.Protocol.Unit.Message.Field.UnitMessageFieldBuffer)this[HEADER_CHECKSUM_FIELD_NAME]).SetValue(value);
            }
        }
        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue((DateTime)value);

                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            get { return ((SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field.ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        #endregion

        /// <summary>
        /// Copies bytes 20 and 21 and reverses them for BitConverter, which on a little-endian
        /// machine reads the first byte as the low byte; wire bytes 0x00, 0x05 then give 5. The
        /// result is cast without checking that it is a defined member, and a buffer shorter than
        /// 22 bytes makes Array.Copy throw.
        /// </summary>
        public static U2HGenericCommandStructureType GetStructureType(byte[] buffer)
        {
            byte[] buf = new byte[2];
            Array.Copy(buffer, STRUCTURE_TYPE_POSITION, buf, 0, 2);
            Array.Reverse(buf);

            return (U2HGenericCommandStructureType)BitConverter.ToInt16(buf, 0);
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Each setter re-serializes, and TimeStamp is set last, so the checksum decoded from the
        /// attribute is replaced by one recomputed from the fields. A derived ReadXml moves to its
        /// own element after this one, so elements must be read in the order WriteXml writes them.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);

            MessageNumber = byte.Parse(reader.GetAttribute(MESSAGE_NUMBER_FIELD_NAME));
            SessionNumber = ushort.Parse(reader.GetAttribute(SESSION_NUMBER_FIELD_NAME));
            ControlBit = byte.Parse(reader.GetAttribute(CONTROL_BIT_FIELD_NAME));
            StructureType = short.Parse(reader.GetAttribute(STRUCTURE_TYPE_FIELD_NAME));
            HeaderChecksum = Convert.FromBase64String(reader.GetAttribute(HEADER_CHECKSUM_FIELD_NAME));

            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);

            writer.WriteAttributeString(MESSAGE_NUMBER_FIELD_NAME, MessageNumber.ToString());
            writer.WriteAttributeString(SESSION_NUMBER_FIELD_NAME, SessionNumber.ToString());
            writer.WriteAttributeString(CONTROL_BIT_FIELD_NAME, ControlBit.ToString());
            writer.WriteAttributeString(STRUCTURE_TYPE_FIELD_NAME, StructureType.ToString());
            writer.WriteAttributeString(HEADER_CHECKSUM_FIELD_NAME, Convert.ToBase64String(HeaderChecksum));

            // Written in the round-trip format with the invariant culture, and read back in
            // ReadXml with DateTime.Parse under the invariant culture.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));

            writer.WriteEndElement();
        }
        #endregion

    }
}
