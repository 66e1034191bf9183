/*
 * Carries a 16-byte Dallas data block and a timestamp from a unit to the host. The value
 * constructor rejects any block that is null or not exactly 16 bytes, then adds the buffer and
 * timestamp fields and encodes them. The byte constructor declares the same two fields and decodes
 * them. Property setters update a field and re-encode with FieldsToBuffer. In XML the block
 * travels as Base64 and the timestamp as invariant-culture text.
 */
using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    using System.Xml;
    using SOLRINEX.Framework.Protocol.Base.Serialization;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    using SOLRINEX.Framework.Protocol.Unit.v4.Message;
	using SOLRINEX.Framework.Protocol.Unit.Message.Field;

    public class U2HDallasMessage : BaseU2HMessage, IU2HDallasMessage
    {
        #region Consts

        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Dallas.Command;

        protected const string DATA_FIELD_NAME = "DallasData";
        /// <summary>
        /// Exact block length the value constructor requires.
        /// </summary>
        protected const int DATA_FIELD_SIZE = 16;

        #endregion // Consts

        #region Constructors

        /// <summary>
        /// Defaults to a zero-filled 16-byte block, unit 0 and the current local time, which passes
        /// the length check.
        /// </summary>
        public U2HDallasMessage()
            : this(0, new byte[DATA_FIELD_SIZE], DateTime.Now)
        {
        }

        public U2HDallasMessage(uint uiUnitId, byte[] bytarData, DateTime dtTimeStamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength)
        {
            // The check runs before any field is added, so a bad block, such as a 15-byte array,
            // stops construction here.
            if (bytarData == null || bytarData.Length != DATA_FIELD_SIZE)
            {
                // The exception text shows the bytes as dash-separated hex from
                // BitConverter.ToString, or nothing when the array is null.
                throw new SOLRINEXProtocolException(string.Format("Invalid Dallas Data {0} ", bytarData == null ? string.Empty : BitConverter.ToString(bytarData)));
            }
            AddField(new UnitMessageFieldBuffer(DATA_FIELD_NAME, bytarData));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        public U2HDallasMessage(byte[] bytarDallasMessage)
            : base(COMMAND, bytarDallasMessage)
        {
            AddField(new UnitMessageFieldBuffer(DATA_FIELD_NAME, DATA_FIELD_SIZE));
            AddField(new TimeStampField());
            BufferToFields();
        }

        #endregion // Constructors

        #region IU2HDallasMessage Members
        public byte[] DallasData
        {
            get { return (byte[])this[DATA_FIELD_NAME].GetValue(); }
            set
            {
                this[DATA_FIELD_NAME].SetValue(value);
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

        public bool IsValidTimeStamp
        {
            get { return ((TimeStampField)this[TIME_STAMP_FIELD_NAME]).IsValid; }
        }
        #endregion // IU2HDallasMessage Members

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
			base.ReadXml(reader);

			reader.ReadToElement(Command.Name);

            // Convert.FromBase64String throws FormatException on malformed text; a 16-byte block
            // takes 24 Base64 characters.
            DallasData = Convert.FromBase64String(reader.GetAttribute(DATA_FIELD_NAME));
            TimeStamp = DateTime.Parse(reader.GetAttribute(TIME_STAMP_FIELD_NAME), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(DATA_FIELD_NAME, Convert.ToBase64String(DallasData));
            // Written in the invariant culture's default DateTime format, which the invariant
            // parse in ReadXml accepts.
            writer.WriteAttributeString(TIME_STAMP_FIELD_NAME, TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion // IXmlSerializable Members
    }
}
