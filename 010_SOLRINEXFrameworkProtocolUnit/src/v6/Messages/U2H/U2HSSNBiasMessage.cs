/*
 * Represents one unit-to-host SSN bias report, made of four signed 16-bit readings (average X, Y
 * and Z bias, and temperature data) and a timestamp. The message holds these both as named fields
 * and as a byte buffer. The value constructor adds the five fields and encodes them with
 * FieldsToBuffer. The byte-array constructor adds the same fields with no values and decodes an
 * incoming buffer with BufferToFields. Each property setter writes its field and then re-encodes
 * the buffer, so the two forms stay in step, and ReadXml and WriteXml add an XML form on top of
 * the base message's.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    using System;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Serialization;

    using SOLRINEX.Framework.Protocol.Base.Serialization;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
    using SOLRINEX.Framework.Protocol.Unit.v6.Message;
    using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
    using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
    using SOLRINEX.Framework.Utils.Time;

    public class U2HSSNBiasMessage : BaseU2HMessage, IU2HSSNBiasMessage
    {
        /// <summary>
        /// Passed to the base by both constructors; the value constructor also takes its
        /// DataLength.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.SSNBias.Command;
        /// <summary>
        /// Payload byte count that ConstantSize adds to the base size: the four field sizes plus
        /// the fixed constants 6 and 1, computed once for the class.
        /// </summary>
        private static readonly int UNIT_U2H_SSN_BIAS_MESSAGE_SIZE = Fields.AvgXBias.Size + Fields.AvgYBias.Size + Fields.AvgZBias.Size + Fields.TempData.Size + 6 + 1;

        /// <summary>
        /// Default message: unit 0, all readings 0, and the current time from FastDateTime.Now.
        /// </summary>
        public U2HSSNBiasMessage() : this(0u, (short)0, (short)0, (short)0, (short)0, FastDateTime.Now)
        {
        }

        public U2HSSNBiasMessage(uint uiUnitId, short shAvgXBias, short shAvgYBias, short shAvgZBias, short shTempData, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldShort(Fields.AvgXBias.Name, shAvgXBias));
            AddField(new UnitMessageFieldShort(Fields.AvgYBias.Name, shAvgYBias));
            AddField(new UnitMessageFieldShort(Fields.AvgZBias.Name, shAvgZBias));
            AddField(new UnitMessageFieldShort(Fields.TempData.Name, shTempData));
            AddField(new TimeStampField(dtTimeStamp));

            // Encodes the field values into the message buffer; until this runs, the buffer does
            // not reflect the constructor's arguments.
            FieldsToBuffer();
        }

        /// <summary>
        /// Decodes a received buffer: the fields are added empty, in the same order as the value
        /// constructor, and BufferToFields then fills them from the bytes.
        /// </summary>
        public U2HSSNBiasMessage(byte[] bytarSSNBiasMessage)
            : base(COMMAND, bytarSSNBiasMessage)
        {
            AddField(new UnitMessageFieldShort(Fields.AvgXBias.Name));
            AddField(new UnitMessageFieldShort(Fields.AvgYBias.Name));
            AddField(new UnitMessageFieldShort(Fields.AvgZBias.Name));
            AddField(new UnitMessageFieldShort(Fields.TempData.Name));
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        public short AvgXBias
        {
            get
            {
                return (short)this[Fields.AvgXBias.Name].GetValue();
            }
            // Private: only ReadXml sets it, and each set re-encodes the whole buffer.
            private set
            {
                ((UnitMessageFieldShort)this[Fields.AvgXBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short AvgYBias
        {
            get
            {
                return (short)this[Fields.AvgYBias.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.AvgYBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short AvgZBias
        {
            get
            {
                return (short)this[Fields.AvgZBias.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.AvgZBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short TempData
        {
            get
            {
                return (short)this[Fields.TempData.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.TempData.Name]).SetValue(value);
                FieldsToBuffer();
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
        /// Reports the timestamp field's own validity flag; the TimeStamp getter returns the stored
        /// value without checking it.
        /// </summary>
        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_SSN_BIAS_MESSAGE_SIZE;
            }
        }

        /// <summary>
        /// Reads the base part first, then moves to this message's element. A missing attribute
        /// passes null to short.Parse, which throws ArgumentNullException. A value outside
        /// -32768..32767 throws OverflowException, and any fields set before that keep their new
        /// values.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            AvgXBias = short.Parse(reader.GetAttribute(Fields.AvgXBias.Name));
            AvgYBias = short.Parse(reader.GetAttribute(Fields.AvgYBias.Name));
            AvgZBias = short.Parse(reader.GetAttribute(Fields.AvgZBias.Name));
            TempData = short.Parse(reader.GetAttribute(Fields.TempData.Name));
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Mirrors ReadXml: the element name and attribute names must match it for a written
        /// message to read back.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(Fields.AvgXBias.Name, AvgXBias.ToString());
            writer.WriteAttributeString(Fields.AvgYBias.Name, AvgYBias.ToString());
            writer.WriteAttributeString(Fields.AvgZBias.Name, AvgZBias.ToString());
	        writer.WriteAttributeString(Fields.TempData.Name, TempData.ToString());
	        writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
	        writer.WriteEndElement();
        }
    }
}
