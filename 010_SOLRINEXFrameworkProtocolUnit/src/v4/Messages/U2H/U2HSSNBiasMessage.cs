/*
 * Carries the SSNBias unit-to-host message: two signed bias values and a timestamp, kept as fields
 * on top of the base message buffer. One constructor builds the fields from given values and then
 * writes them into the buffer with FieldsToBuffer. The other adds empty fields and fills them from
 * received bytes with BufferToFields. Each property setter updates its field and then rewrites the
 * buffer, so the fields and buffer stay in step, and ReadXml and WriteXml map the same values to
 * attributes of an element named after the command.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    public class U2HSSNBiasMessage : BaseU2HMessage,
        IU2HSSNBiasMessage
    {
        #region Constructor Methods

        /// <summary>
        /// The timestamp defaults to the local time at construction, not to DateTime.MinValue.
        /// </summary>
        public U2HSSNBiasMessage() : this(0, 0, 0, DateTime.Now)
        {

        }

        public U2HSSNBiasMessage(uint uiUnitId, short shAvgXBias,
            short shAvgYBias, DateTime dtTimeStamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, false)
        {
            // Fields are added in wire order: the X bias (four hex characters), the Y bias (four),
            // then the timestamp (twelve). FieldsToBuffer must come after the last AddField so the
            // buffer holds all three.
            AddField(new UnitMessageFieldShort(AVG_X_BIAS_FIELD_NAME,
                                               shAvgXBias));
            AddField(new UnitMessageFieldShort(AVG_Y_BIAS_FIELD_NAME,
                                               shAvgYBias));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        #endregion
        #region Constructor

        public U2HSSNBiasMessage(byte[] bytarGraphDataMessage)
            : base(COMMAND, bytarGraphDataMessage, false)
        {
            // Empty fields are added first, in the same order as the other constructor, because
            // BufferToFields fills the registered fields from the received bytes; a different
            // order would shift the values.
            AddField(new UnitMessageFieldShort(AVG_X_BIAS_FIELD_NAME));
            AddField(new UnitMessageFieldShort(AVG_Y_BIAS_FIELD_NAME));
            // The name passed here must be "TimeStamp", because the properties look up this field
            // by that key.
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        #endregion

        #region Properties

        #region AvgXBias

        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.SSNBias.Command;

        protected const string AVG_X_BIAS_FIELD_NAME = "AvgXBias";
        public short AvgXBias
        {
            get
            {
                return (short)this[AVG_X_BIAS_FIELD_NAME].GetValue();
            }
            private set
            {
                ((UnitMessageFieldShort)this[AVG_X_BIAS_FIELD_NAME]).SetValue(value);
                // Rewriting the buffer after each change keeps the encoded message matching the
                // fields.
                this.FieldsToBuffer();
            }
        }

        #endregion

        #region AvgYBias

        protected const string AVG_Y_BIAS_FIELD_NAME = "AvgYBias";
        public short AvgYBias
        {
            get
            {
                return (short)this[AVG_Y_BIAS_FIELD_NAME].GetValue();
            }
            private set
            {
                ((UnitMessageFieldShort)this[AVG_Y_BIAS_FIELD_NAME]).SetValue(value);
                this.FieldsToBuffer();
            }
        }

        #endregion

        #region TimeStamp

        public DateTime TimeStamp
        {
            get
            {
                return (DateTime)base["TimeStamp"].GetValue();
            }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                this.FieldsToBuffer();
            }
        }

        #endregion

        #region IsValidTimeStamp

        public bool IsValidTimeStamp
        {
            get
            {
                // This is true only when the stamp's year is the current or previous year by the
                // local clock.
                return ((ITimeStampField)this["TimeStamp"]).IsValid;
            }
        }

        #endregion

        #region AvgZBias

        public short AvgZBias
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region TempData

        public short TempData
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

                #endregion
        #region IXmlSerializable Members

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            // The private setters are used so each parsed value also reaches the buffer.
            // short.Parse throws if the attribute is missing or is not a number in the short
            // range.
            AvgXBias = short.Parse(reader.GetAttribute(AVG_X_BIAS_FIELD_NAME));
            AvgYBias = short.Parse(reader.GetAttribute(AVG_Y_BIAS_FIELD_NAME));
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            // The values are written as decimal text, which ReadXml parses back with short.Parse.
            writer.WriteAttributeString(AVG_X_BIAS_FIELD_NAME, AvgXBias.ToString());
            writer.WriteAttributeString(AVG_Y_BIAS_FIELD_NAME, AvgYBias.ToString());
            // The timestamp is written with the invariant culture, and ReadXml parses it with
            // DateTime.Parse under the same culture.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
   }
}
