/*
 * Defines the rest-alert message a unit sends to the host: session number, rest limit and grace
 * minutes, a location, and an optional trailing timestamp. It converts between bytes, properties
 * and XML. The value constructor always adds the timestamp field. The byte-array constructor adds
 * it only when the buffer is longer than 36 bytes, so the getters on the timestamp handle a
 * missing field. Setters repack the buffer with FieldsToBuffer. Length and checksum validation
 * accept both the 36-byte and 42-byte buffer forms.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using Location = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.Location;
using LocationDataField = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.LocationDataField;
using SOLRINEX.Framework.Utils.Time;


namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public class U2HRestAlertUnitMessage : BaseU2HMessage, IU2HRestAlertUnitMessage
    {
        /// <summary>
        /// Used for the base message header and as the XML element name.
        /// </summary>
        private static readonly Interface.Commands.IBaseUnitCommand COMMAND = U2HMessages.Messages.RestAlertDrivingMessage.Command;

        // size(7)
        private static readonly int UNIT_U2H_MOBILE_REST_ALERT_MESSAGE_SIZE =
            7 +
            Fields.LocationData.Size +
            Fields.RestAlertLimitInMin.Size +
            Fields.RestAlertGraceInMin.Size +
            Fields.SSN.Size;

        #region IU2HUnitSessionMessage Members

        /// <summary>
        /// Unlike the other setters, this one is public; Convert.ToInt32 reads the boxed Int16 the
        /// field holds.
        /// </summary>
        public Int32 UnitSessionSN
        {
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            set
            {
                ((UnitMessageFieldShort)this[Fields.SSN.Name]).SetValue((Int16)value);
                FieldsToBuffer();
            }
        }

        #endregion IU2HUnitSessionMessage Members

        #region IU2HRestAlertUnitMessage Members

        public DateTime TimeStamp
        {
            // If the indexer yields null, as when no timestamp field was registered, the getter
            // returns DateTime.MinValue instead of unboxing.
            get { return (DateTime)(this[Fields.TimeStamp.Name]?.GetValue() ?? DateTime.MinValue); }
            // The value is converted to UTC before it is stored, so a local time is shifted by the
            // machine's time zone offset.
            set
            {
                ((TimeStampField)this[Fields.TimeStamp.Name]).SetValue(value.ToUniversalTime());
                FieldsToBuffer();
            }
        }

        public ILocation LocationData
        {
            get { return (ILocation)this[Fields.LocationData.Name].GetValue(); }

            private set
            {
                ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public Int16 RestAlertLimitInMin
        {
            get { return (short)this[Fields.RestAlertLimitInMin.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldShort)this[Fields.RestAlertLimitInMin.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public Int16 RestAlertGraceInMin
        {
            get { return (short)this[Fields.RestAlertGraceInMin.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldShort)this[Fields.RestAlertGraceInMin.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Adds this message's own payload size on top of the base header size.
        /// </summary>
        public override int ConstantSize => base.ConstantSize + UNIT_U2H_MOBILE_REST_ALERT_MESSAGE_SIZE;

        public bool IsValidTimeStamp
        {
            get
            {
                // Returns false when no timestamp field is present, which is the case for a
                // decoded 36-byte buffer.
                return ((ITimeStampField)this["TimeStamp"])?.IsValid ?? false;
            }
        }

        #endregion IU2HRestAlertUnitMessage Members

        public U2HRestAlertUnitMessage()
            : this(0, 0, null, 0, 0, FastDateTime.Now)
        {
        }

        /// <summary>
        /// The session number is stored here as a signed short, and the UnitSessionSN setter
        /// casts it to Int16. Values above Int16.MaxValue therefore wrap to negative values when
        /// stored.
        /// </summary>
        public U2HRestAlertUnitMessage(UInt32 uiUnitId, Int16 unitSessionNumber, ILocation locationData, Int16 restAlertLimitInMin, Int16 restAlertGraceInMin, DateTime dtTimeStamp)
            : base(COMMAND, (short)UNIT_U2H_MOBILE_REST_ALERT_MESSAGE_SIZE, uiUnitId, false)
        {
            // The first four fields follow the byte-array constructor's order, and the timestamp
            // comes last as the optional tail.
            AddField(new UnitMessageFieldShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldShort(Fields.RestAlertLimitInMin.Name, restAlertLimitInMin));
            AddField(new UnitMessageFieldShort(Fields.RestAlertGraceInMin.Name, restAlertGraceInMin));
            AddField(new LocationDataField(Fields.LocationData.Name, locationData));
            AddField(new TimeStampField(Fields.TimeStamp.Name, dtTimeStamp.ToUniversalTime()));
            FieldsToBuffer();
        }

        public U2HRestAlertUnitMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, false)
        {
            AddField(new UnitMessageFieldShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldShort(Fields.RestAlertLimitInMin.Name));
            AddField(new UnitMessageFieldShort(Fields.RestAlertGraceInMin.Name));
            AddField(new LocationDataField(Fields.LocationData.Name));

            // Only buffers longer than 36 bytes carry a timestamp. A 36-byte buffer gets no such
            // field, so TimeStamp reads MinValue and IsValidTimeStamp is false.
            if(Buffer.Length > 36) // New TimeStamp is used
            {
                AddField(new TimeStampField("TimeStamp"));
            }

            // Decodes into whichever fields were registered above, so a shorter buffer fills only
            // the first four.
            BufferToFields();
        }

        /// <summary>
        /// Reads the attributes from the command element, then the location from its child element.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            RestAlertLimitInMin = short.Parse(reader.GetAttribute(Fields.RestAlertLimitInMin.Name));
            RestAlertGraceInMin = short.Parse(reader.GetAttribute(Fields.RestAlertGraceInMin.Name));
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);

            // The location child follows the attributes, which matches what WriteXml emits.
            reader.ReadToElement(Fields.LocationData.Name);
            var locationData = new Location();
            locationData.ReadXml(reader);
            LocationData = locationData;
        }

        /// <summary>
        /// Writes the attributes first and the location as a nested element, then closes the
        /// command element.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.RestAlertLimitInMin.Name, RestAlertLimitInMin.ToString());
            writer.WriteAttributeString(Fields.RestAlertGraceInMin.Name, RestAlertGraceInMin.ToString());
            writer.WriteAttributeString(Fields.TimeStamp.Name, TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteStartElement(Fields.LocationData.Name);
            LocationData.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Both buffer forms pass: 36 bytes without a timestamp and 42 bytes with one. Any other
        /// length falls back to the base rule.
        /// </summary>
        protected override bool ValidateDataLength()
        {
            return Buffer.Length == 42 ||
                   Buffer.Length == 36 || 
                   base.ValidateDataLength();
        }

        protected override bool ValidateCheckSum()
        {
            // XOR of every byte, the checksum included, must be zero. For example, 0x12 ^ 0x34 =
            // 0x26, and 0x26 ^ 0x26 = 0, so the bytes 0x12, 0x34, 0x26 pass. With the seed 0, an
            // empty buffer also yields 0.
            return Buffer.Aggregate((byte)0, (current, b) => (byte)(current ^ b)) == 0;
        }
    }
}
