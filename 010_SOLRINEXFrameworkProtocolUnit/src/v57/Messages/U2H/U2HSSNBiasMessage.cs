using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    /// <summary>
    /// Implements the SSNBias message: the averaged X, Y and Z bias readings, a temperature value
    /// and a timestamp (the SSNBias 2 layout without the temperature is U2HSSNBiasMessage2).
    /// </summary>
    public class U2HSSNBiasMessage : BaseU2HMessage, IU2HSSNBiasMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.SSNBias.Command;
        /// <summary>
        /// The four shorts, the 6 time stamp bytes and 1 more byte, as in U2HSSNBiasMessage2.
        /// </summary>
        private static readonly int UNIT_U2H_SSN_BIAS_MESSAGE_SIZE = Fields.AvgXBias.Size + Fields.AvgYBias.Size + Fields.AvgZBias.Size +
                                                                      Fields.TempData.Size + 6 + 1;

        /// <summary>
        /// Default Ctor for Serializer; ReadXml overwrites the placeholders.
        /// </summary>
        public U2HSSNBiasMessage()
            : this(0, 0, 0, 0, 0, DateTime.Now)
        {
        }

        /// <summary>
        /// Creates the message from given data
        /// </summary>
        public U2HSSNBiasMessage(uint uiUnitId, short shAvgXBias, short shAvgYBias, short shAvgZBias, short shTempData, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            // Fields are added in wire order; the received-data constructor adds them in the same
            // order.
            AddField(new UnitMessageFieldShort(Fields.AvgXBias.Name, shAvgXBias));
            AddField(new UnitMessageFieldShort(Fields.AvgYBias.Name, shAvgYBias));
            AddField(new UnitMessageFieldShort(Fields.AvgZBias.Name, shAvgZBias));
            AddField(new UnitMessageFieldShort(Fields.TempData.Name, shTempData));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// Creates the message from received data
        /// </summary>
        public U2HSSNBiasMessage(byte[] bytarSSNBiasMessage)
            : base(COMMAND, bytarSSNBiasMessage)
        {
            AddField(new UnitMessageFieldShort(Fields.AvgXBias.Name));
            AddField(new UnitMessageFieldShort(Fields.AvgYBias.Name));
            AddField(new UnitMessageFieldShort(Fields.AvgZBias.Name));
            AddField(new UnitMessageFieldShort(Fields.TempData.Name));
            AddField(new TimeStampField());
            BufferToFields();
        }

        public short AvgXBias
        {
            get { return (short)this[Fields.AvgXBias.Name].GetValue(); }
            // Private setters exist for ReadXml; each one rewrites the buffer.
            private set { ((UnitMessageFieldShort)this[Fields.AvgXBias.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public short AvgYBias
        {
            get { return (short)this[Fields.AvgYBias.Name].GetValue(); }
            private set { ((UnitMessageFieldShort)this[Fields.AvgYBias.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public short AvgZBias
        {
            get { return (short)this[Fields.AvgZBias.Name].GetValue(); }
            private set { ((UnitMessageFieldShort)this[Fields.AvgZBias.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public short TempData
        {
            get { return (short)this[Fields.TempData.Name].GetValue(); }
            private set { ((UnitMessageFieldShort)this[Fields.TempData.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this[TimeStampField.NAME].GetValue(); }
            set { ((TimeStampField)this[TimeStampField.NAME]).SetValue(value); FieldsToBuffer(); }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_SSN_BIAS_MESSAGE_SIZE; }
        }

        /// <summary>
        /// Reads the attributes WriteXml writes; the time stamp goes through the invariant culture
        /// both ways.
        /// </summary>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            AvgXBias = Int16.Parse(reader.GetAttribute(Fields.AvgXBias.Name));
            AvgYBias = Int16.Parse(reader.GetAttribute(Fields.AvgYBias.Name));
            AvgZBias = Int16.Parse(reader.GetAttribute(Fields.AvgZBias.Name));
            TempData = Int16.Parse(reader.GetAttribute(Fields.TempData.Name));
            TimeStamp = DateTime.Parse(reader.GetAttribute(TimeStampField.NAME), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.AvgXBias.Name, AvgXBias.ToString());
            writer.WriteAttributeString(Fields.AvgYBias.Name, AvgYBias.ToString());
            writer.WriteAttributeString(Fields.AvgZBias.Name, AvgZBias.ToString());
            writer.WriteAttributeString(Fields.TempData.Name, TempData.ToString());
            writer.WriteAttributeString(TimeStampField.NAME, TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
