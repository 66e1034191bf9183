/*
 * Holds a variant of the SSN bias report that carries only three averaged axis biases as signed
 * 16-bit values, plus a timestamp, under its own command. Both constructors build the same ordered
 * field list. The value constructor encodes the fields with FieldsToBuffer, and the byte-array
 * constructor decodes received bytes into them with BufferToFields. Setters re-encode the buffer
 * after every change, and ReadXml and WriteXml carry the three values and the timestamp as
 * attributes of the command's element. Because it implements the same interface as the variant
 * that has a temperature, TempData is present here but throws.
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
    public class U2HSSNBiasMessage2 : BaseU2HMessage, IU2HSSNBiasMessage {
        #region Constants

        /// <summary>
        /// This class uses the SSNBias2 command, so it is told apart from the five-value message by
        /// its command rather than by its layout alone.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.SSNBias2.Command;

        /// <summary>
        /// Same sum as the five-value variant without the temperature size: three short fields, the
        /// timestamp and the additional-info field.
        /// </summary>
        private static readonly int UNIT_U2H_SSN_BIAS_MESSAGE_SIZE = Message.Fields.AvgXBias.Size + Message.Fields.AvgYBias.Size
                                                + Message.Fields.AvgZBias.Size + TimeStampField.FieldSize
                                                + AdditionalInfoField.FieldSize;
        #endregion

        /// <summary>
        /// Gives deserialization an instance with unit id 0, zero biases and the current local
        /// time, which ReadXml then overwrites.
        /// </summary>
        public U2HSSNBiasMessage2() : this(0, 0, 0, 0, DateTime.Now) {
        }

        /// <summary>
        /// The fields are added in the same order as in the byte-array constructor, then encoded at
        /// once, so the buffer is ready when construction ends.
        /// </summary>
        public U2HSSNBiasMessage2(uint uiUnitId, Int16 shAvgXBias, Int16 shAvgYBias, Int16 shAvgZBias, DateTime dtTimeStamp) :
                                     base(COMMAND, COMMAND.DataLength, uiUnitId) {
            AddField(new UnitMessageFieldShort(Message.Fields.AvgXBias.Name, shAvgXBias));
            AddField(new UnitMessageFieldShort(Message.Fields.AvgYBias.Name, shAvgYBias));
            AddField(new UnitMessageFieldShort(Message.Fields.AvgZBias.Name, shAvgZBias));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// Creates the three shorts and the timestamp without values, in the value constructor's
        /// order, then BufferToFields fills them from the received bytes.
        /// </summary>
        public U2HSSNBiasMessage2(byte[] bytarSSNBiasMessage) : base(COMMAND, bytarSSNBiasMessage) {
            AddField(new UnitMessageFieldShort(Message.Fields.AvgXBias.Name));
            AddField(new UnitMessageFieldShort(Message.Fields.AvgYBias.Name));
            AddField(new UnitMessageFieldShort(Message.Fields.AvgZBias.Name));
            AddField(new TimeStampField(TimeStampField.FieldName));
            BufferToFields();
        }

        /// <summary>
        /// The private setter writes the field and re-encodes the buffer, and only ReadXml calls
        /// it.
        /// </summary>
        public Int16 AvgXBias {
            get { return (Int16) this[Message.Fields.AvgXBias.Name].GetValue(); }
            private set {
                ((UnitMessageFieldShort) this[Message.Fields.AvgXBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public Int16 AvgYBias {
            get { return (Int16) this[Message.Fields.AvgYBias.Name].GetValue(); }
            private set {
                ((UnitMessageFieldShort) this[Message.Fields.AvgYBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public Int16 AvgZBias {
            get { return (Int16) this[Message.Fields.AvgZBias.Name].GetValue(); }
            private set {
                ((UnitMessageFieldShort) this[Message.Fields.AvgZBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// This message has no temperature field, so reading TempData through the shared interface
        /// always throws NotSupportedException. Callers must know which variant they hold before
        /// they read it.
        /// </summary>
        public Int16 TempData {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Public setter, so callers can restamp the message; each set re-encodes the buffer.
        /// </summary>
        public DateTime TimeStamp {
            get { return (DateTime) this[TimeStampField.FieldName].GetValue(); }
            set {
                ((TimeStampField) this[TimeStampField.FieldName]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp {
            get { return ((ITimeStampField)this[TimeStampField.FieldName]).IsValid; }
        }

        public override int ConstantSize {
            get { return base.ConstantSize + UNIT_U2H_SSN_BIAS_MESSAGE_SIZE; }
        }

        /// <summary>
        /// Reads the base content and then the command's element, mirroring WriteXml. No
        /// temperature attribute is read. A missing or out-of-range bias attribute makes
        /// Int16.Parse throw.
        /// </summary>
        public override void ReadXml(XmlReader reader) {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            AvgXBias = Int16.Parse(reader.GetAttribute(Message.Fields.AvgXBias.Name));
            AvgYBias = Int16.Parse(reader.GetAttribute(Message.Fields.AvgYBias.Name));
            AvgZBias = Int16.Parse(reader.GetAttribute(Message.Fields.AvgZBias.Name));

            TimeStamp = DateTime.Parse(reader.GetAttribute(TimeStampField.FieldName), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes the base content, then the command's element with the three biases and the
        /// timestamp as attributes, and no temperature.
        /// </summary>
        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Message.Fields.AvgXBias.Name, AvgXBias.ToString());
            writer.WriteAttributeString(Message.Fields.AvgYBias.Name, AvgYBias.ToString());
            writer.WriteAttributeString(Message.Fields.AvgZBias.Name, AvgZBias.ToString());
            
            // Written with the invariant culture, which is how ReadXml parses it back.
            writer.WriteAttributeString(TimeStampField.FieldName, TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
