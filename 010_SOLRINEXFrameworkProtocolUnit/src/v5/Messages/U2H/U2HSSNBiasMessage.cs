/*
 * Holds an SSN bias report from a unit: three averaged axis biases and a temperature reading, each
 * a signed 16-bit value, plus a timestamp. Both constructors build the same ordered field list.
 * The value constructor fills the fields and encodes them into the message buffer with
 * FieldsToBuffer. The byte-array constructor adds empty fields and decodes the received bytes into
 * them with BufferToFields. Every setter re-encodes the buffer after changing a field, so the
 * bytes and the field values stay in step, and ReadXml and WriteXml map the same values to
 * attributes of one element named after the command.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H {
    public class U2HSSNBiasMessage : BaseU2HMessage, IU2HSSNBiasMessage {
        #region Constants

        /// <summary>
        /// Command descriptor shared by all instances. It is passed to the base constructors, and
        /// its Name also names the XML element.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.SSNBias.Command;
        /// <summary>
        /// Payload size beyond the base message: the sizes of the four short fields, the timestamp
        /// field and the additional-info field, which ConstantSize adds to base.ConstantSize.
        /// </summary>
        private static readonly int UNIT_U2H_SSN_BIAS_MESSAGE_SIZE = Message.Fields.AvgXBias.Size + Message.Fields.AvgYBias.Size
                                                + Message.Fields.AvgZBias.Size + Message.Fields.TempData.Size + TimeStampField.FieldSize
                                                + AdditionalInfoField.FieldSize;
        #endregion

        /// <summary>
        /// Gives deserialization an instance with unit id 0, all values 0 and the current local
        /// time, which ReadXml then replaces.
        /// </summary>
        public U2HSSNBiasMessage() : this(0, 0, 0, 0, 0, DateTime.Now) {
        }

        /// <summary>
        /// Builds an outgoing message. The fields are added in the same order as in the byte-array
        /// constructor, and FieldsToBuffer then encodes them, so the buffer is complete when
        /// construction ends.
        /// </summary>
        public U2HSSNBiasMessage(uint uiUnitId, Int16 shAvgXBias, Int16 shAvgYBias, Int16 shAvgZBias, Int16 shTempData,
                                 DateTime dtTimeStamp) :
                                     base(COMMAND, COMMAND.DataLength, uiUnitId) {
            AddField(new UnitMessageFieldShort(Message.Fields.AvgXBias.Name, shAvgXBias));
            AddField(new UnitMessageFieldShort(Message.Fields.AvgYBias.Name, shAvgYBias));
            AddField(new UnitMessageFieldShort(Message.Fields.AvgZBias.Name, shAvgZBias));
            AddField(new UnitMessageFieldShort(Message.Fields.TempData.Name, shTempData));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// Decodes a received message. The fields are created without values, in the same order as
        /// the value constructor, and BufferToFields then fills them from the bytes passed to the
        /// base constructor.
        /// </summary>
        public U2HSSNBiasMessage(byte[] bytarSSNBiasMessage) : base(COMMAND, bytarSSNBiasMessage) {
            AddField(new UnitMessageFieldShort(Message.Fields.AvgXBias.Name));
            AddField(new UnitMessageFieldShort(Message.Fields.AvgYBias.Name));
            AddField(new UnitMessageFieldShort(Message.Fields.AvgZBias.Name));
            AddField(new UnitMessageFieldShort(Message.Fields.TempData.Name));
            AddField(new TimeStampField(TimeStampField.FieldName));
            BufferToFields();
        }

        /// <summary>
        /// Reads the value through the by-name field indexer. The private setter writes the field
        /// and re-encodes the buffer, and only ReadXml uses it.
        /// </summary>
        public Int16 AvgXBias {
            get { return (Int16) this[Message.Fields.AvgXBias.Name].GetValue(); }
            private set {
                ((UnitMessageFieldShort)this[Message.Fields.AvgXBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public Int16 AvgYBias {
            get { return (Int16) this[Message.Fields.AvgYBias.Name].GetValue(); }
            private set {
                ((UnitMessageFieldShort)this[Message.Fields.AvgYBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public Int16 AvgZBias {
            get { return (Int16) this[Message.Fields.AvgZBias.Name].GetValue(); }
            private set {
                ((UnitMessageFieldShort)this[Message.Fields.AvgZBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public Int16 TempData {
            get { return (Int16) this[Message.Fields.TempData.Name].GetValue(); }
            private set {
                ((UnitMessageFieldShort)this[Message.Fields.TempData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Unlike the bias setters, this setter is public, so a caller can restamp the message;
        /// each set re-encodes the buffer.
        /// </summary>
        public DateTime TimeStamp {
            get { return (DateTime)this[TimeStampField.FieldName].GetValue(); }
            set {
                ((TimeStampField) this[TimeStampField.FieldName]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Returns the timestamp field's own IsValid flag, read through the ITimeStampField
        /// interface.
        /// </summary>
        public bool IsValidTimeStamp {
            get { return ((ITimeStampField)this[TimeStampField.FieldName]).IsValid; }
        }

        public override int ConstantSize {
            get { return base.ConstantSize + UNIT_U2H_SSN_BIAS_MESSAGE_SIZE; }
        }

        /// <summary>
        /// Reads the base content first and then moves to the command's element, the same order
        /// WriteXml writes in. Each assignment goes through a setter, so the buffer is re-encoded
        /// once per attribute. A missing attribute makes Int16.Parse throw ArgumentNullException,
        /// and a value outside -32768 to 32767, such as "40000", throws OverflowException.
        /// </summary>
        public override void ReadXml(XmlReader reader) {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);

            AvgXBias = Int16.Parse(reader.GetAttribute(Message.Fields.AvgXBias.Name));
            AvgYBias = Int16.Parse(reader.GetAttribute(Message.Fields.AvgYBias.Name));
            AvgZBias = Int16.Parse(reader.GetAttribute(Message.Fields.AvgZBias.Name));
            TempData = Int16.Parse(reader.GetAttribute(Message.Fields.TempData.Name));
            TimeStamp = DateTime.Parse(reader.GetAttribute(TimeStampField.FieldName), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes the base content, then one element named after the command with each value as an
        /// attribute. The integers are formatted by ToString with the current culture.
        /// </summary>
        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);

            writer.WriteAttributeString(Message.Fields.AvgXBias.Name, AvgXBias.ToString());
            writer.WriteAttributeString(Message.Fields.AvgYBias.Name, AvgYBias.ToString());
            writer.WriteAttributeString(Message.Fields.AvgZBias.Name, AvgZBias.ToString());
            writer.WriteAttributeString(Message.Fields.TempData.Name, TempData.ToString());
            // Written with the invariant culture, which is how ReadXml parses it back.
            writer.WriteAttributeString(TimeStampField.FieldName, TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
