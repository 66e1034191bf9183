/*
 * Shared base for U2H messages whose payload is one Data byte followed by a timestamp field. A
 * subclass passes its command together with either the values to pack with FieldsToBuffer or a
 * received buffer to unpack with BufferToFields; both constructors register Data before TimeStamp.
 * Each setter repacks the buffer at once, so the bytes never lag behind the fields. The XML
 * methods cover only the timestamp, inside a fixed U2HDataMessage element, and leave Data to
 * subclasses.
 */
using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public abstract class U2HAbstractDataMessage :
        BaseU2HMessage, ITimeStampMessage, ITimeStampModifierMessage
    {
        #region Definitions

        /// <summary>
        /// Used only by ConstantSize; the send constructor sizes the payload from cmd.DataLength
        /// instead.
        /// </summary>
        private static readonly int UNIT_U2H_ABSTRACT_DATA_MESSAGE_SIZE =
               Fields.Data.Size +
               6 + // TimeStamp
               1; // Data Length

        #endregion Definitions

        #region Constructors

        protected U2HAbstractDataMessage(IBaseUnitCommand cmd, uint uiUnitId, byte byteData, DateTime dtTimeStamp)
            : base(
                      cmd,
                      cmd.DataLength,
                      uiUnitId
                )
        {
            AddField(new UnitMessageFieldByte(Fields.Data.Name, byteData));

            AddField(new TimeStampField(dtTimeStamp));

            FieldsToBuffer();
        }

        protected U2HAbstractDataMessage(IBaseUnitCommand cmd, byte[] bytarDataMessage)
            : base(
                      cmd,
                      bytarDataMessage
                )
        {
            AddField(new UnitMessageFieldByte(Fields.Data.Name));

            // "TimeStamp" is the key the properties below index by, so the two names must stay
            // equal.
            AddField(new TimeStampField("TimeStamp"));

            BufferToFields();
        }

        #endregion Constructors

        #region Properties

        public byte Data
        {
            get { return (byte)this[Fields.Data.Name].GetValue(); }
            protected set
            {
                ((UnitMessageFieldByte)this[Fields.Data.Name]).SetValue(value);

                FieldsToBuffer();
            }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);

                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        #endregion Properties

        #region Functions

        /// <summary>
        /// Adds this class's fixed part to whatever size the base reports.
        /// </summary>
        public override int ConstantSize { get { return base.ConstantSize + UNIT_U2H_ABSTRACT_DATA_MESSAGE_SIZE; } }

        #endregion Functions

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);

            // The element name is fixed rather than taken from the command, so subclasses share it
            // and write their own element after it.
            reader.ReadToElement("U2HDataMessage");
            
            // RoundtripKind restores the DateTimeKind carried by the "o" text, so a Utc value,
            // written ending in Z, reads back as Utc rather than as local time.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement("U2HDataMessage");

            // The timestamp is written in the invariant round-trip format and read back with
            // DateTime.Parse under the invariant culture, so it reads back under any culture.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));

            writer.WriteEndElement();
        }
    }
}
