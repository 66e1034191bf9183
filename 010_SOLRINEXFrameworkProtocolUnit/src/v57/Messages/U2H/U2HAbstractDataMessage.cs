/*
 * Extends the unit-to-host envelope with a one-byte data field and a timestamp field, which
 * subclasses expose under their own meaning. The build constructor passes isComplete false so the
 * base does not serialize, adds the two fields, and then writes the buffer once. The parse
 * constructor adds the same fields and then fills them from the buffer. The XML form puts a
 * U2HDataMessage element carrying the timestamp after the base envelope element, and ConstantSize
 * grows by this class's fixed part.
 */
using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;


namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public abstract class U2HAbstractDataMessage : BaseU2HMessage, ITimeStampMessage, ITimeStampModifierMessage
    {
        /// <summary>
        /// Static and readonly, so it is set before any instance constructor runs, and the base
        /// constructor's length check, which calls ConstantSize, already sees this value.
        /// </summary>
        private static readonly int UNIT_U2H_ABSTRACT_DATA_MESSAGE_SIZE =
            Fields.Data.Size +
                6 +
                1;

		protected U2HAbstractDataMessage(IBaseUnitCommand cmd, UInt32 uiUnitId, byte byteData, DateTime dtTimeStamp) :
            base(cmd, cmd.DataLength, uiUnitId, false)
        {
            AddField(new UnitMessageFieldByte(Fields.Data.Name, byteData));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }
        protected U2HAbstractDataMessage(IBaseUnitCommand cmd, byte[] bytarDataMessage) :
            base(cmd, bytarDataMessage, false)
        {
            AddField(new UnitMessageFieldByte(Fields.Data.Name));
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        #region DataMessage interface implementation

        public byte Data
        {
            get
            {
                return (byte) this[Fields.Data.Name].GetValue();
            }
            // The setter is protected, so only subclasses change the byte, and it re-serializes so
            // that Buffer matches the field.
            protected set
            {
                ((UnitMessageFieldByte) this[Fields.Data.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return (DateTime) this["TimeStamp"].GetValue();
            }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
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

        #endregion

        #region IXmlSerializable interface implementation
        override public void ReadXml(System.Xml.XmlReader reader)
        {
            // The base reads the V5.U2H envelope element first, and then this reads the nested
            // element, in the same order that WriteXml writes them.
            base.ReadXml(reader);

            reader.ReadToElement("U2HDataMessage");
            // DateTime.Parse uses the invariant culture and round-trip kind, matching the "o" format in WriteXml.
            // The value therefore reads back the same under any culture.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        override public void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement("U2HDataMessage");
            // The data byte is not written here; subclasses write it in their own element.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
        #endregion

        [System.Xml.Serialization.XmlIgnore]
        public override int ConstantSize
        {
            get
            {
                return
                    base.ConstantSize + UNIT_U2H_ABSTRACT_DATA_MESSAGE_SIZE;
            }
        }
    }
}
