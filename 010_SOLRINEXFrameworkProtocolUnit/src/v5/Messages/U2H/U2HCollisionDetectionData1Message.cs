/*
 * Represents a unit-to-host collision report that carries session and event numbers, an
 * accelerometer sampling rate, per-axis gravity values, per-axis sample buffers, speed data and a
 * Unix timestamp. One constructor builds the message from values and calls FieldsToBuffer to
 * produce its byte form. The other takes received bytes, registers empty fields and calls
 * BufferToFields to fill them. Both add the fields in the same order, so a change to one list
 * needs the same change in the other. Each property setter calls FieldsToBuffer so the buffer
 * follows every change, and ReadXml and WriteXml round-trip the same values as attributes of one
 * element, with byte buffers in Base64.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// Every field value lives in the base class's field collection and is looked up by name
    /// through the indexer; the properties below hold no state of their own.
    /// </summary>
    public class U2HCollisionDetectionData1Message : BaseU2HMessage, IU2HCollisionDetectionData1Message, IU2HUnitSessionMessage, ITimeStampMessage, ITimeStampModifierMessage
    {
        /// <summary>
        /// Shared by both constructors and by the XML methods, which take their element name from
        /// it.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.CollisionDetectionData1.Command;
        /// <summary>
        /// Total length handed to the base constructor as a short: one command byte, the listed
        /// field sizes, and four bytes counted for the timestamp. Only the sum matters, so the
        /// order of the terms need not follow the order in which fields are added.
        /// </summary>
        protected static readonly int UNIT_U2H_COLLISION_DETECTION_REPORT_DATA1_SIZE =
            1 +                       // Command
            Fields.SSN.Size + // UnitSessionSN
            Fields.EventSerialNumber.Size + // EventSerialNumber
            Fields.IntAccSamplingRate.Size + // IntAccSamplingRate
            Fields.IntAccGravityX.Size + // IntAccGravityX
            Fields.IntAccGravityY.Size + // IntAccGravityY
            Fields.IntAccGravityZ.Size + // IntAccGravityZ
            Fields.IntAccXSamples.Size + // IntAccXSamples
            Fields.IntAccYSamples.Size + // IntAccYSamples
            Fields.IntAccZSamples.Size + // IntAccZSamples
            Fields.SpeedByte.Size + // Speed1
            Fields.SpeedsBeforeEvent.Size + // Speed2
            4; // TIMESTAMP

        /// <summary>
        /// Builds an outgoing message from values. FieldsToBuffer runs only after every field is
        /// added, so the buffer is written once with the complete set.
        /// </summary>
        public U2HCollisionDetectionData1Message(uint uiUnitId, ushort ssn, ushort serialNumber, byte intAccSamplingRate, short intAccGravityX, short intAccGravityY, short intAccGravityZ, byte[] intAccXSamples, byte[] intAccYSamples, byte[] intAccZSamples, byte[] speedByteArr, byte speed, DateTime dtTimeStamp)
            : base(COMMAND, (short)UNIT_U2H_COLLISION_DETECTION_REPORT_DATA1_SIZE, uiUnitId, false)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, ssn));
            AddField(new UnitMessageFieldUShort(Fields.EventSerialNumber.Name, serialNumber));
            AddField(new UnitMessageFieldByte(Fields.IntAccSamplingRate.Name, intAccSamplingRate));
            AddField(new UnitMessageFieldShort(Fields.IntAccGravityX.Name, intAccGravityX));
            AddField(new UnitMessageFieldShort(Fields.IntAccGravityY.Name, intAccGravityY));
            AddField(new UnitMessageFieldShort(Fields.IntAccGravityZ.Name, intAccGravityZ));
            AddField(new UnitMessageFieldBuffer(Fields.IntAccXSamples.Name, intAccXSamples));
            AddField(new UnitMessageFieldBuffer(Fields.IntAccYSamples.Name, intAccYSamples));
            AddField(new UnitMessageFieldBuffer(Fields.IntAccZSamples.Name, intAccZSamples));
            // speedByteArr fills SpeedsBeforeEvent and speed fills SpeedByte, so the two speed
            // parameters map by field name rather than by their position in the signature.
            AddField(new UnitMessageFieldBuffer(Fields.SpeedsBeforeEvent.Name, speedByteArr));
            AddField(new UnitMessageFieldByte(Fields.SpeedByte.Name, speed));
            AddField(new UnixTimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// Parses received bytes: each field is added without a value, then BufferToFields fills
        /// them. The timestamp field is named "TimeStamp" here, the key that the timestamp
        /// properties and both XML methods look up.
        /// </summary>
        public U2HCollisionDetectionData1Message(byte[] byteArCollisionDetectionReportMessage)
            : base(COMMAND, byteArCollisionDetectionReportMessage, false)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldUShort(Fields.EventSerialNumber.Name));
            AddField(new UnitMessageFieldByte(Fields.IntAccSamplingRate.Name));
            AddField(new UnitMessageFieldShort(Fields.IntAccGravityX.Name));
            AddField(new UnitMessageFieldShort(Fields.IntAccGravityY.Name));
            AddField(new UnitMessageFieldShort(Fields.IntAccGravityZ.Name));
            // The buffer fields receive the field descriptor itself rather than its name, with
            // null data; their content comes from BufferToFields.
            AddField(new UnitMessageFieldBuffer(Fields.IntAccXSamples, null));
            AddField(new UnitMessageFieldBuffer(Fields.IntAccYSamples, null));
            AddField(new UnitMessageFieldBuffer(Fields.IntAccZSamples, null));
            AddField(new UnitMessageFieldBuffer(Fields.SpeedsBeforeEvent, null));
            AddField(new UnitMessageFieldByte(Fields.SpeedByte.Name));
            AddField(new UnixTimeStampField("TimeStamp"));
            BufferToFields();
        }

        /// <summary>
        /// Creates a zero-valued message with null buffers and DateTime.MinValue, which gives
        /// ReadXml an instance to fill through the setters.
        /// </summary>
        public U2HCollisionDetectionData1Message()
            : this(0, 0, 0, 0, 0, 0, 0, null, null, null, null, 0, DateTime.MinValue)
        {
        }

        public int UnitSessionSN
        {
            // The session number is stored as a ushort but exposed as an int.
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            get
            {
                // Validity comes from the timestamp field itself, not from any check on the
                // DateTime that the getter returns.
                return ((ITimeStampField)this["TimeStamp"]).IsValid;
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
                ((ITimeStampField)this["TimeStamp"]).SetDate(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Read-only interface view that returns the same field value as the public property.
        /// </summary>
        DateTime ITimeStampMessage.TimeStamp { get { return (DateTime)this["TimeStamp"].GetValue(); } }

        public ushort EventSerialNumber
        {
            get { return (ushort)this[Fields.EventSerialNumber.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.EventSerialNumber.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte IntAccSamplingRate
        {
            get { return (byte)this[Fields.IntAccSamplingRate.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.IntAccSamplingRate.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short IntAccGravityX
        {
            get { return (short)this[Fields.IntAccGravityX.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.IntAccGravityX.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short IntAccGravityY
        {
            get { return (short)this[Fields.IntAccGravityY.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.IntAccGravityY.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short IntAccGravityZ
        {
            get { return (short)this[Fields.IntAccGravityZ.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.IntAccGravityZ.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public List<short> IntAccXSamples
        {
            get
            {
                // The stored bytes are converted afresh on each read, so editing the returned list
                // does not change the message; only the setter does.
                var bytes = (byte[])this[Fields.IntAccXSamples.Name].GetValue();
                return ByteArrayToShortList(bytes);
            }
            private set
            {
                // Converts the shorts back to big-endian bytes before storing them, mirroring the
                // getter.
                this[Fields.IntAccXSamples.Name].SetValue(ShortListToByteArray(value));
                FieldsToBuffer();
            }
        }

        public List<short> IntAccYSamples
        {
            get
            {
                var bytes = (byte[])this[Fields.IntAccYSamples.Name].GetValue();
                return ByteArrayToShortList(bytes);
            }
            private set
            {
                this[Fields.IntAccYSamples.Name].SetValue(ShortListToByteArray(value));
                FieldsToBuffer();
            }
        }

        public List<short> IntAccZSamples
        {
            get
            {
                var bytes = (byte[])this[Fields.IntAccZSamples.Name].GetValue();
                return ByteArrayToShortList(bytes);
            }
            private set
            {
                this[Fields.IntAccZSamples.Name].SetValue(ShortListToByteArray(value));
                FieldsToBuffer();
            }
        }

        public byte[] SpeedsBeforeEvent
        {
            get { return (byte[])this[Fields.SpeedsBeforeEvent.Name].GetValue(); }
            // Public, and stores the bytes as given, with no short conversion, unlike the sample
            // properties.
            set
            {
                ((UnitMessageFieldBuffer)this[Fields.SpeedsBeforeEvent.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte Speed
        {
            get { return (byte)this[Fields.SpeedByte.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.SpeedByte.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Reads each pair of bytes as a big-endian signed 16-bit value; on a little-endian host
        /// the pair is reversed before BitConverter.ToInt16. For example, {0x01, 0x02} gives 0x0102
        /// = 258, and {0xFF, 0xFE} gives -2. The length should be even, because a final single byte
        /// leaves a one-byte chunk that ToInt16 rejects with an exception.
        /// </summary>
        private List<short> ByteArrayToShortList(byte[] byteArray)
        {
            List<short> shortList = new List<short>();
            for (int i = 0; i < byteArray.Length; i += 2)
            {
                var swapBytes = byteArray.Skip(i).Take(2).ToArray();
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(swapBytes);
                }
                shortList.Add(BitConverter.ToInt16(swapBytes, 0));
            }
            return shortList;
        }

        /// <summary>
        /// Reverses BitConverter's byte order for each value. On a little-endian host that puts the
        /// high byte first, so 258 becomes {0x01, 0x02}, the inverse of ByteArrayToShortList. An
        /// empty list gives an empty array.
        /// </summary>
        private byte[] ShortListToByteArray(List<short> shortList)
        {
            List<byte> byteList = new List<byte>();
            foreach (short value in shortList)
            {
                byteList.AddRange(Enumerable.Reverse(BitConverter.GetBytes(value)));
            }
            return byteList.ToArray();
        }

        /// <summary>
        /// Base content is read first, then the reader moves to the element that WriteXml opens.
        /// Each assignment goes through a setter that calls FieldsToBuffer, so the buffer is
        /// rewritten once per attribute. A missing attribute makes its Parse or FromBase64String
        /// call throw, since GetAttribute returns null for it.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            EventSerialNumber = ushort.Parse(reader.GetAttribute(Fields.EventSerialNumber.Name));
            IntAccSamplingRate = byte.Parse(reader.GetAttribute(Fields.IntAccSamplingRate.Name));
            IntAccGravityX = short.Parse(reader.GetAttribute(Fields.IntAccGravityX.Name));
            IntAccGravityY = short.Parse(reader.GetAttribute(Fields.IntAccGravityY.Name));
            IntAccGravityZ = short.Parse(reader.GetAttribute(Fields.IntAccGravityZ.Name));
            // Sample attributes are decoded to bytes, turned into shorts here, then turned back
            // into big-endian bytes by the setter. Reading Y before X has no effect, because
            // attributes are looked up by name.
            IntAccYSamples = ByteArrayToShortList(Convert.FromBase64String(reader.GetAttribute(Fields.IntAccYSamples.Name)));
            IntAccXSamples = ByteArrayToShortList(Convert.FromBase64String(reader.GetAttribute(Fields.IntAccXSamples.Name)));
            IntAccZSamples = ByteArrayToShortList(Convert.FromBase64String(reader.GetAttribute(Fields.IntAccZSamples.Name)));
            Speed = byte.Parse(reader.GetAttribute(Fields.SpeedByte.Name));
            SpeedsBeforeEvent = Convert.FromBase64String(reader.GetAttribute(Fields.SpeedsBeforeEvent.Name));
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Mirrors ReadXml: base content comes first, then one element named after the command,
        /// with one attribute per field.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.EventSerialNumber.Name, EventSerialNumber.ToString());
            writer.WriteAttributeString(Fields.IntAccSamplingRate.Name, IntAccSamplingRate.ToString());
            writer.WriteAttributeString(Fields.IntAccGravityX.Name, IntAccGravityX.ToString());
            writer.WriteAttributeString(Fields.IntAccGravityY.Name, IntAccGravityY.ToString());
            writer.WriteAttributeString(Fields.IntAccGravityZ.Name, IntAccGravityZ.ToString());
            // The getter's shorts are re-encoded into big-endian bytes before Base64, the form
            // that ReadXml decodes.
            writer.WriteAttributeString(Fields.IntAccYSamples.Name, Convert.ToBase64String(ShortListToByteArray(IntAccYSamples)));
            writer.WriteAttributeString(Fields.IntAccXSamples.Name, Convert.ToBase64String(ShortListToByteArray(IntAccXSamples)));
            writer.WriteAttributeString(Fields.IntAccZSamples.Name, Convert.ToBase64String(ShortListToByteArray(IntAccZSamples)));
            writer.WriteAttributeString(Fields.SpeedByte.Name, Speed.ToString());
            writer.WriteAttributeString(Fields.SpeedsBeforeEvent.Name, Convert.ToBase64String(SpeedsBeforeEvent));
            // Written with the invariant culture, which is how ReadXml parses it back.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            // Closes the command element opened above, after all its attributes are written.
            writer.WriteEndElement();
        }
    }
}
