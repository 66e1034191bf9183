using System;
using System.Globalization;
using System.Xml;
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
    /// Second collision data block sent by the unit after the report and Data1: the remaining
    /// sample buffers of the same event. Field order in both constructors defines the binary
    /// layout, so the two lists must stay in the same order.
    /// </summary>
    public class U2HCollisionDetectionData2Message : BaseU2HMessage, IU2HUnitSessionMessage, ITimeStampMessage, ITimeStampModifierMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.CollisionDetectionData2.Command;
        /// <summary>
        /// Total payload length passed to the base class: one command byte, the fixed sizes of each
        /// field, and four bytes for the Unix timestamp.
        /// </summary>
        protected static readonly int UNIT_U2H_COLLISION_DETECTION_REPORT_DATA2_SIZE =
            1 +                       // Command
            Fields.SSN.Size + // UnitSessionSN
            Fields.EventSerialNumber.Size + // EventSerialNumber
            Fields.IntAccSamplingRate.Size + // IntAccSamplingRate
            Fields.Sample10thDegreeY.Size + // Sample10thDegreeY
            Fields.Sample10thDegreeZ.Size + // Sample10thDegreeZ
            Fields.Sample80thDegreeX.Size + // Sample80thDegreeX
            4; // TIMESTAMP

        /// <summary>
        /// Builds the message from values and serializes it at once, so the buffer is ready to send
        /// after construction.
        /// </summary>
        public U2HCollisionDetectionData2Message(uint uiUnitId, ushort ssn, ushort serialNumber, byte intAccSamplingRate, byte[] sample10thDegreeY, byte[] sample10thDegreeZ, byte[] sample80thDegreeX, DateTime dtTimeStamp)
            : base(COMMAND, (short)UNIT_U2H_COLLISION_DETECTION_REPORT_DATA2_SIZE, uiUnitId, false)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, ssn));
            AddField(new UnitMessageFieldUShort(Fields.EventSerialNumber.Name, serialNumber));
            AddField(new UnitMessageFieldByte(Fields.IntAccSamplingRate.Name, intAccSamplingRate));
            AddField(new UnitMessageFieldBuffer(Fields.Sample10thDegreeY, sample10thDegreeY));
            AddField(new UnitMessageFieldBuffer(Fields.Sample10thDegreeZ, sample10thDegreeZ));
            AddField(new UnitMessageFieldBuffer(Fields.Sample80thDegreeX, sample80thDegreeX));
            AddField(new UnixTimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// Parses a received buffer. Fields are added empty, in wire order, and then filled from
        /// the bytes.
        /// </summary>
        public U2HCollisionDetectionData2Message(byte[] byteArCollisionDetectionReportMessage)
            : base(COMMAND, byteArCollisionDetectionReportMessage, false)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldUShort(Fields.EventSerialNumber.Name));
            AddField(new UnitMessageFieldByte(Fields.IntAccSamplingRate.Name));
            AddField(new UnitMessageFieldBuffer(Fields.Sample10thDegreeY, null));
            AddField(new UnitMessageFieldBuffer(Fields.Sample10thDegreeZ, null));
            AddField(new UnitMessageFieldBuffer(Fields.Sample80thDegreeX, null));
            AddField(new UnixTimeStampField("TimeStamp"));
            BufferToFields();
        }

        /// <summary>
        /// Gives an empty message with zeros, zeroed sample buffers and DateTime.MinValue. ReadXml
        /// can then fill it in.
        /// </summary>
        public U2HCollisionDetectionData2Message()
            : this(0, 0, 0, 0, null, null, null, DateTime.MinValue)
        {
        }

        /// <summary>
        /// Stored as a ushort but exposed as an int.
        /// </summary>
        public int UnitSessionSN
        {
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

        public byte[] Sample10thDegreeY
        {
            get { return (byte[])this[Fields.Sample10thDegreeY.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldBuffer)this[Fields.Sample10thDegreeY.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte[] Sample10thDegreeZ
        {
            get { return (byte[])this[Fields.Sample10thDegreeZ.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldBuffer)this[Fields.Sample10thDegreeZ.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte[] Sample80thDegreeX
        {
            get { return (byte[])this[Fields.Sample80thDegreeX.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldBuffer)this[Fields.Sample80thDegreeX.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Fills a message made with the parameterless constructor. Each assignment goes through a
        /// setter that rebuilds the buffer.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            EventSerialNumber = ushort.Parse(reader.GetAttribute(Fields.EventSerialNumber.Name));
            IntAccSamplingRate = byte.Parse(reader.GetAttribute(Fields.IntAccSamplingRate.Name));
            // Samples travel as Base64 of the raw bytes.
            Sample10thDegreeY = Convert.FromBase64String(reader.GetAttribute(Fields.Sample10thDegreeY.Name));
            Sample10thDegreeZ = Convert.FromBase64String(reader.GetAttribute(Fields.Sample10thDegreeZ.Name));
            Sample80thDegreeX = Convert.FromBase64String(reader.GetAttribute(Fields.Sample80thDegreeX.Name));
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The base output comes first, then one element named after the command, with every field
        /// as an attribute.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.EventSerialNumber.Name, EventSerialNumber.ToString());
            writer.WriteAttributeString(Fields.IntAccSamplingRate.Name, IntAccSamplingRate.ToString());
            writer.WriteAttributeString(Fields.Sample10thDegreeY.Name, Convert.ToBase64String(Sample10thDegreeY));
            writer.WriteAttributeString(Fields.Sample10thDegreeZ.Name, Convert.ToBase64String(Sample10thDegreeZ));
            writer.WriteAttributeString(Fields.Sample80thDegreeX.Name, Convert.ToBase64String(Sample80thDegreeX));
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
