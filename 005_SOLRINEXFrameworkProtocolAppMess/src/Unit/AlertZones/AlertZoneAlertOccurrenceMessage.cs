/*
 * Represents a unit report that an alert zone was triggered: session number, zone id, alert group,
 * database version, a GPS location and a correlation id, held in named fields on top of the base
 * unit message. The public constructors pass isComplete true, so the buffer is built or parsed
 * straight away. The internal ones let a derived message add further fields first and do that step
 * itself. The XML output is one child element named by MessageName, with scalar values as
 * attributes through two virtual hooks and the location as a nested GPS element.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.AlertZones;
using SOLRINEX.Framework.Protocol.App.Message;
using SOLRINEX.Framework.Protocol.App.Message.Field;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.AlertZones
{
    public class AlertZoneAlertOccurrenceMessage : BaseUnitMessage, IAlertZoneAlertOccurrenceMessage
    {
        #region Properties

        /// <summary>
        /// Virtual so a derived message can change the XML element name that ReadXml and WriteXml
        /// use.
        /// </summary>
        protected virtual string MessageName => AlertZoneCategoryMessages.Messages.AlertZoneAlertOccurrence.Name;

        public short UnitSessionSN
        {
            // Stored as an unsigned 16-bit field but exposed as short: a stored 65535 reads back
            // as -1, and setting -1 stores 65535.
            get { return unchecked((short)(ushort)this[Fields.UnitSessionSN.Name].GetValue()); }
            private set { ((MessageFieldUShort)this[Fields.UnitSessionSN.Name]).SetValue((ushort)value); }
        }

        public ushort ZoneId
        {
            get { return Convert.ToUInt16(this[Fields.ZoneId.Name].GetValue()); }
            private set { ((MessageFieldUShort)this[Fields.ZoneId.Name]).SetValue(value); }
        }

        public byte AlertGroup
        {
            get { return Convert.ToByte(this[Fields.AlertGroup.Name].GetValue()); }
            private set { ((MessageFieldByte)this[Fields.AlertGroup.Name]).SetValue(value); }
        }

        public ushort DBVersion
        {
            get { return Convert.ToUInt16(this[Fields.DBVersion.Name].GetValue()); }
            private set { ((MessageFieldUShort)this[Fields.DBVersion.Name]).SetValue(value); }
        }

        public IGPSInfo Location
        {
            get { return (IGPSInfo)this[Fields.GPS.Name].GetValue(); }
            private set { ((MessageFieldGPS)this[Fields.GPS.Name]).SetValue(value); }
        }

        public string CorrelationId
        {
            // Returns null rather than throwing when the field holds no value.
            get { return this[Fields.CorrelationId.Name].GetValue()?.ToString(); }
            set { ((MessageFieldString)this[Fields.CorrelationId.Name]).SetValue(value, false); }
        }

        #endregion Properties

        #region Construction
        /// <summary>
        /// Defaults to the current UTC time for both timestamps, firmware version -1, zeros
        /// elsewhere, no location and a new GUID string as correlation id.
        /// </summary>
        public AlertZoneAlertOccurrenceMessage() : this(DateTime.UtcNow, DateTime.UtcNow, 0, -1, 0, 0, 0, 0, null, Guid.NewGuid().ToString())
        {
        }

        public AlertZoneAlertOccurrenceMessage(DateTime messageTime, DateTime receiveTime, uint uiUnitId, int unitFWVer,
                                               ushort unitSessionNumber, ushort zoneId, byte alertGroup, ushort dbVersion, IGPSInfo location, string correlationId) :
            this(AlertZoneCategoryMessages.Messages.AlertZoneAlertOccurrence, messageTime, receiveTime, uiUnitId,
                 unitFWVer, unitSessionNumber, zoneId, alertGroup, dbVersion, location, correlationId, true)
        {
        }

        public AlertZoneAlertOccurrenceMessage(byte[] buffer) : this(AlertZoneCategoryMessages.Messages.AlertZoneAlertOccurrence, buffer, true)
        {
        }

        internal AlertZoneAlertOccurrenceMessage(IAppMessageInfo messageInfo, DateTime messageTime,
            DateTime receiveTime, uint uiUnitId, int unitFWVer, ushort unitSessionNumber, ushort zoneId, byte alertGroup, ushort dbVersion,
            IGPSInfo location, string correlationId, bool isComplete) : base(messageInfo, messageTime, receiveTime, uiUnitId, unitFWVer)
        {
            AddField(new MessageFieldUShort(Fields.UnitSessionSN.Name, unitSessionNumber));
            AddField(new MessageFieldUShort(Fields.ZoneId.Name, zoneId));
            AddField(new MessageFieldByte(Fields.AlertGroup.Name, alertGroup));
            AddField(new MessageFieldUShort(Fields.DBVersion.Name, dbVersion));
            AddField(new MessageFieldGPS(Fields.GPS.Name, location));
            AddField(new MessageFieldString(Fields.CorrelationId, correlationId ?? string.Empty, false));
            // Skipped when a derived constructor still has fields to add, since serializing now
            // would produce a buffer without them.
            if (isComplete)
            {
                FieldsToBuffer();
            }
        }

        internal AlertZoneAlertOccurrenceMessage(IAppMessageInfo messageInfo, byte[] buffer, bool isComplete) : base(messageInfo, buffer)
        {
            AddField(new MessageFieldUShort(Fields.UnitSessionSN.Name));
            AddField(new MessageFieldUShort(Fields.ZoneId.Name));
            // The fields are registered with placeholder values only so BufferToFields has targets
            // to fill.
            AddField(new MessageFieldByte(Fields.AlertGroup.Name, 0));
            AddField(new MessageFieldUShort(Fields.DBVersion.Name));
            AddField(new MessageFieldGPS(Fields.GPS.Name, null));
            AddField(new MessageFieldString(Fields.CorrelationId));
            if (isComplete)
            {
                BufferToFields();
            }
        }
        #endregion Construction

        #region Public Methods
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // Moves the reader from the base content to this message's element before the
            // attribute hook reads from it.
            reader.ReadToElement(MessageName);
            ReadXmlAttributes(reader);

            // Set the unit GPS related fields
            reader.ReadToElement(Fields.GPS.Name);
            // A new GPSInfo is read from the GPS element and replaces the current location rather
            // than updating it.
            var gps = new GPSInfo();
            gps.ReadXml(reader);
            Location = gps;

            // The setters above only change field values, so the buffer is rebuilt to match the
            // XML.
            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // The element layout written here, attributes and then a nested GPS element, is what
            // ReadXml expects when reading back.
            writer.WriteStartElement(MessageName);

            WriteXmlAttributes(writer);

            // Write the geofence event GPS related info
            writer.WriteStartElement(Fields.GPS.Name);
            Location.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        protected virtual void ReadXmlAttributes(XmlReader reader)
        {
            // Parsed as ushort then cast, matching the write side, which writes the unsigned form.
            UnitSessionSN = (short)ushort.Parse(reader.GetAttribute(Fields.UnitSessionSN.Name));
            ZoneId = ushort.Parse(reader.GetAttribute(Fields.ZoneId.Name));
            AlertGroup = byte.Parse(reader.GetAttribute(Fields.AlertGroup.Name));
            DBVersion = ushort.Parse(reader.GetAttribute(Fields.DBVersion.Name));
            // A missing correlation id attribute becomes an empty string; the numeric attributes
            // instead throw from Parse when missing or out of range.
            CorrelationId = reader.GetAttribute(Fields.CorrelationId.Name) ?? string.Empty;
        }

        protected virtual void WriteXmlAttributes(XmlWriter writer)
        {
            // Written through ushort so -1 appears as "65535", which the read side parses as
            // ushort.
            writer.WriteAttributeString(Fields.UnitSessionSN.Name, ((ushort)UnitSessionSN).ToString());
            writer.WriteAttributeString(Fields.ZoneId.Name, ZoneId.ToString());
            writer.WriteAttributeString(Fields.AlertGroup.Name, AlertGroup.ToString());
            writer.WriteAttributeString(Fields.DBVersion.Name, DBVersion.ToString());
            writer.WriteAttributeString(Fields.CorrelationId.Name, CorrelationId ?? string.Empty);
        }
        #endregion Public Methods
    }
}
