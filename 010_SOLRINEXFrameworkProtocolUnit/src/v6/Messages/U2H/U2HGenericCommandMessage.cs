/*
 * Abstract base for v6 unit-to-host messages that share a generic command header. The header holds
 * control bits, a message number, a session number, a timestamp, a structure type and a two-byte
 * header checksum. Each constructor adds only these header fields, and subclasses then add their
 * payload fields and call FieldsToBuffer to serialize or BufferToFields to parse. FieldsToBuffer
 * recomputes the checksum from the header bytes before the base writes the buffer, and every
 * setter except the checksum's calls it, so the checksum stays in step with the fields.
 * GetStructureType reads the structure type straight from raw bytes, so the right subclass can be
 * chosen before parsing.
 */
#region Includes

using System;
using System.Globalization;
using System.Linq;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{

    public abstract class U2HGenericCommandMessage : BaseU2HMessage, IU2HGenericCommandMessage, ITimeStampModifierMessage
    {

        #region Constants

        private const string CONTROL_BIT_FIELD_NAME = "ControlBit";
        private const string MESSAGE_NUMBER_FIELD_NAME = "MessageNumber";
        private const string STRUCTURE_TYPE_FIELD_NAME = "StructureType";
        private const string HEADER_CHECKSUM_FIELD_NAME = "HeaderChecksum";

        /// <summary>
        /// The checksum covers the header bytes from offset 3 up to offset 21, the last byte before
        /// this length.
        /// </summary>
        private const int HEADER_LENGTH = 22;

        /// <summary>
        /// Byte offset of the two-byte structure type in the raw message, which ends at
        /// HEADER_LENGTH - 1.
        /// </summary>
        private const int STRUCTURE_TYPE_POSITION = 20;

        /// <summary>
        /// ControlBit flags: bit 0 asks for an ACK and bit 1 for a NAK, so a value of 3 requests
        /// both.
        /// </summary>
        private const int CONTROL_BIT_ACK_REQUIRED = 1;
        private const int CONTROL_BIT_NAK_REQUIRED = 2;

        #endregion

        #region C'Tor

        protected U2HGenericCommandMessage
        (
            IBaseUnitCommand cmd,
            uint uiUnitId,
            byte byControlBit,
            byte byMsgNumber,
            ushort ushSessionNumber,
            DateTime dtTimeStamp,
            U2HGenericCommandStructureType eStructureType
        ) :
            base(cmd, cmd.DataLength, uiUnitId, false)
        {
            // These fields follow the base class fields in wire order. No buffer is written yet
            // because the subclass has not yet added its payload fields.
            AddField(new UnitMessageFieldByte(CONTROL_BIT_FIELD_NAME, byControlBit));
            AddField(new UnitMessageFieldByte(MESSAGE_NUMBER_FIELD_NAME, byMsgNumber));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, ushSessionNumber));
            AddField(new TimeStampField(dtTimeStamp));
            AddField(new UnitMessageFieldShort(STRUCTURE_TYPE_FIELD_NAME,(short)eStructureType));
            // Two-byte placeholder for the checksum, which FieldsToBuffer fills in.
            AddField(new UnitMessageFieldBuffer(HEADER_CHECKSUM_FIELD_NAME, 2));
        }

        protected U2HGenericCommandMessage
        (
            IBaseUnitCommand cmd,
            byte[] buffMessage
        ) :
            base(cmd, buffMessage, false)
        {
            AddField(new UnitMessageFieldByte(CONTROL_BIT_FIELD_NAME));
            AddField(new UnitMessageFieldByte(MESSAGE_NUMBER_FIELD_NAME));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new TimeStampField("TimeStamp"));
            AddField(new UnitMessageFieldShort(STRUCTURE_TYPE_FIELD_NAME));
            AddField(new UnitMessageFieldBuffer(HEADER_CHECKSUM_FIELD_NAME, 2));
        }

        #endregion
        
        #region Methods

        protected override void FieldsToBuffer()
        {
            // Concatenates the serialized bytes of the first nine fields. These must yield at
            // least 22 bytes, or the checksum loop indexes past the array and throws.
            var bufMsg = Enumerable.Range(0, 9).
                SelectMany(i => this[i].ToBuffer()).ToArray();

            var byarCheckSum = new byte[2];
            byarCheckSum[0] = bufMsg[3];
            byarCheckSum[1] = bufMsg[4];

            // Checksum byte 0 XORs the odd offsets 3, 5, ..., 21, and byte 1 XORs the even offsets
            // 4, 6, ..., 20. The guard skips the last pass's second byte, because i + 1 would be
            // 22 and fall outside the header.
            for (int i = 5; i < HEADER_LENGTH; i += 2)
            {
                byarCheckSum[0] ^= bufMsg[i];

                if (i < HEADER_LENGTH - 1)
                    byarCheckSum[1] ^= bufMsg[i + 1];
            }

            // The checksum setter does not re-serialize, which keeps this method from calling
            // itself. base.FieldsToBuffer then writes all fields, including the new checksum.
            HeaderChecksum = byarCheckSum;
            base.FieldsToBuffer();
        }
        #endregion

        #region Properties
        public byte ControlBit { 
            get { return (byte)this[CONTROL_BIT_FIELD_NAME].GetValue(); }
            protected set { ((UnitMessageFieldByte)this[CONTROL_BIT_FIELD_NAME]).SetValue(value); FieldsToBuffer(); }
        }

        public bool IsAckRequired { get { return (ControlBit & CONTROL_BIT_ACK_REQUIRED) == CONTROL_BIT_ACK_REQUIRED; } }
        public bool IsNakRequired { get { return (ControlBit & CONTROL_BIT_NAK_REQUIRED) == CONTROL_BIT_NAK_REQUIRED; } }

        public byte MessageNumber {
            get { return (byte)this[MESSAGE_NUMBER_FIELD_NAME].GetValue(); }
            protected set { ((UnitMessageFieldByte)this[MESSAGE_NUMBER_FIELD_NAME]).SetValue(value); FieldsToBuffer(); }
        }
        public int UnitSessionSN {
            // Exposes the 16-bit session number as an int. The setter truncates to ushort, so
            // setting 65536 would store 0.
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            private set { ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value); FieldsToBuffer(); }
        }
        public short StructureType {
            get { return (short)this[STRUCTURE_TYPE_FIELD_NAME].GetValue(); }
            protected set { ((UnitMessageFieldShort)this[STRUCTURE_TYPE_FIELD_NAME]).SetValue(value); FieldsToBuffer(); }
        }
        private byte[] HeaderChecksum {
            get { return (byte[])this[HEADER_CHECKSUM_FIELD_NAME].GetValue(); }
            set { ((UnitMessageFieldBuffer)this[HEADER_CHECKSUM_FIELD_NAME]).SetValue(value); }
        }
        public DateTime TimeStamp {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set { ((TimeStampField)this["TimeStamp"]).SetValue(value); FieldsToBuffer(); }
        }
        public bool IsValidTimeStamp { get { return ((ITimeStampField)this["TimeStamp"]).IsValid; } }
        #endregion

        public static U2HGenericCommandStructureType GetStructureType(byte[] buffer)
        {
            var buffStructureType = new byte[2];
            // Copies the big-endian structure type and reverses it, because BitConverter reads in
            // host order; on a little-endian host, bytes 00 05 give type 5. A buffer shorter than
            // 22 bytes makes Array.Copy throw.
            Array.Copy(buffer, STRUCTURE_TYPE_POSITION, buffStructureType, 0, 2);
            Array.Reverse(buffStructureType);


            return (U2HGenericCommandStructureType)BitConverter.ToInt16(buffStructureType, 0);
        }


        #region IXmlSerializable
        
        public override void ReadXml(System.Xml.XmlReader reader)
		{
            base.ReadXml(reader);

		    // The attributes live on a child element named after the command, as WriteXml writes
		    // them.
		    reader.ReadToElement(Command.Name);

            // Each setter re-serializes and recomputes the checksum, so the checksum read from its
            // attribute is replaced when the TimeStamp setter runs last.
            MessageNumber = byte.Parse(reader.GetAttribute(MESSAGE_NUMBER_FIELD_NAME));
            UnitSessionSN = ushort.Parse(reader.GetAttribute("UnitSessionSN"));
            ControlBit = byte.Parse(reader.GetAttribute(CONTROL_BIT_FIELD_NAME));
            StructureType = short.Parse(reader.GetAttribute(STRUCTURE_TYPE_FIELD_NAME));
            HeaderChecksum = Convert.FromBase64String(reader.GetAttribute(HEADER_CHECKSUM_FIELD_NAME));
            // Parsing with RoundtripKind keeps the DateTimeKind that the "o" format in WriteXml
            // records.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(Command.Name);

            writer.WriteAttributeString(MESSAGE_NUMBER_FIELD_NAME, MessageNumber.ToString());
            writer.WriteAttributeString("UnitSessionSN", UnitSessionSN.ToString());
            writer.WriteAttributeString(CONTROL_BIT_FIELD_NAME, ControlBit.ToString());
            writer.WriteAttributeString(STRUCTURE_TYPE_FIELD_NAME, StructureType.ToString());
            writer.WriteAttributeString(HEADER_CHECKSUM_FIELD_NAME, Convert.ToBase64String(HeaderChecksum));
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            
            writer.WriteEndElement();
        }
        #endregion


        /// <summary>
        /// The unit session number, as the shared interface names it.
        /// </summary>
        ushort IU2HGenericCommandMessage.SessionNumber
        {
            get { return (ushort)UnitSessionSN; }
        }
    }
}
