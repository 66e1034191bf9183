/*
 * Represents a unit-to-host calibration acknowledgement that carries two signed 16-bit bias values
 * and a timestamp. One constructor builds the fields from values and encodes them with
 * FieldsToBuffer. The other takes received bytes, declares the same fields empty and decodes them
 * with BufferToFields. Properties read fields by name through the indexer, and each setter calls
 * FieldsToBuffer after changing a field. ReadXml and WriteXml mirror each other on one element
 * named after the command.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    public class U2HCalibAckMessage : BaseU2HMessage, IU2HCalibAckMessage
    {
        #region Consts

        protected const string X_BIAS_FIELD_NAME = "XBias";
        protected const string Y_BIAS_FIELD_NAME = "YBias";
        /// <summary>
        /// Shared command descriptor; its DataLength sizes the payload passed to the base
        /// constructor.
        /// </summary>
        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.CalibAck.Command;

        #endregion // Consts

        #region Constructors

        /// <summary>
        /// Defaults to unit 0, zero biases and the current local time.
        /// </summary>
        public U2HCalibAckMessage()
            : this(0, 0, 0, DateTime.Now)
        {
        }

        public U2HCalibAckMessage(uint uiUnitId, short shXBias, short shYBias, DateTime dtTimeStamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength)
        {
            // Both constructors add the fields in the same order (X bias, Y bias, timestamp), and
            // the two lists must stay matched so each value is decoded into the right field.
            AddField(new UnitMessageFieldShort(X_BIAS_FIELD_NAME, shXBias));
            AddField(new UnitMessageFieldShort(Y_BIAS_FIELD_NAME, shYBias));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        public U2HCalibAckMessage(byte[] bytarCalibAckMessage)
            : base(COMMAND, bytarCalibAckMessage)
        {
            AddField(new UnitMessageFieldShort(X_BIAS_FIELD_NAME));
            AddField(new UnitMessageFieldShort(Y_BIAS_FIELD_NAME));
            AddField(new TimeStampField());
            BufferToFields();
        }

        #endregion // Constructors

        #region IU2HCalibAckMessage Members

        public short XBias
        {
            get { return (short)this[X_BIAS_FIELD_NAME].GetValue(); }
            set
            {
                ((UnitMessageFieldShort)this[X_BIAS_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short YBias
        {
            get { return (short)this[Y_BIAS_FIELD_NAME].GetValue(); }
            set
            {
                ((UnitMessageFieldShort)this[Y_BIAS_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this[TIME_STAMP_FIELD_NAME].GetValue(); }
            set
            {
                ((TimeStampField)this[TIME_STAMP_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Exposes the validity flag kept by the timestamp field; it is read-only.
        /// </summary>
        public bool IsValidTimeStamp
        {
            get { return ((TimeStampField)this[TIME_STAMP_FIELD_NAME]).IsValid; }
        }

        /// <summary>
        /// Only the X and Y biases travel in this message, so both accessors throw
        /// NotSupportedException.
        /// </summary>
        public short ZBias
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        #endregion // IU2HCalibAckMessage Members

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
			base.ReadXml(reader);

			reader.ReadToElement(Command.Name);

            // Int16.Parse throws on a missing attribute or on a value outside -32768..32767, and
            // each assignment re-encodes the buffer through its property setter.
            XBias = Int16.Parse(reader.GetAttribute(X_BIAS_FIELD_NAME));
            YBias = Int16.Parse(reader.GetAttribute(Y_BIAS_FIELD_NAME));
            // Parsed with invariant round-trip rules, matching the format used in WriteXml, so the
            // XML round-trips between machines regardless of culture.
            TimeStamp = DateTime.Parse(reader.GetAttribute(TIME_STAMP_FIELD_NAME), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(Command.Name);
            // Biases are written as decimal integers so that Int16.Parse in ReadXml can read them
            // back.
            writer.WriteAttributeString(X_BIAS_FIELD_NAME, XBias.ToString());
            writer.WriteAttributeString(Y_BIAS_FIELD_NAME, YBias.ToString());
            writer.WriteAttributeString(TIME_STAMP_FIELD_NAME, TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion // IXmlSerializable Members
    }

}
