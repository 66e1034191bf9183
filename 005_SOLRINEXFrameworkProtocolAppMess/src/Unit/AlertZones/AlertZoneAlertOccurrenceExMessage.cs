/*
 * Extends the alert zone occurrence message with three unsigned 16-bit values: zone heading, zone
 * radius and distance to center. It passes false to the base constructors so they only register
 * their fields. It then adds its own three and runs FieldsToBuffer or BufferToFields once, so the
 * buffer covers the base fields and these as well. The overridden MessageName and XML attribute
 * hooks let the base ReadXml and WriteXml produce the extended element without repeating their
 * logic.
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
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.AlertZones
{
    public class AlertZoneAlertOccurrenceExMessage : AlertZoneAlertOccurrenceMessage, IAlertZoneAlertOccurrenceExMessage
    {
        #region Properties

        /// <summary>
        /// Base ReadXml and WriteXml use this name for the child element, so the extended message
        /// reads and writes its own element name.
        /// </summary>
        protected override string MessageName => AlertZoneCategoryMessages.Messages.AlertZoneAlertOccurrenceEx.Name;

        public ushort ZoneHeading
        {
            // Convert.ToUInt16 accepts any convertible boxed value and throws OverflowException
            // when it falls outside 0 to 65535.
            get { return Convert.ToUInt16(this[Fields.ZoneHeading.Name].GetValue()); }
            private set { ((MessageFieldUShort) this[Fields.ZoneHeading.Name]).SetValue(value); }
        }

        public ushort ZoneRadius
        {
            get { return Convert.ToUInt16(this[Fields.ZoneRadius.Name].GetValue()); }
            private set { ((MessageFieldUShort) this[Fields.ZoneRadius.Name]).SetValue(value); }
        }

        public ushort DistanceToCenter
        {
            get { return Convert.ToUInt16(this[Fields.DistanceToCenter.Name].GetValue()); }
            private set { ((MessageFieldUShort) this[Fields.DistanceToCenter.Name]).SetValue(value); }
        }

        #endregion Properties

        #region Construction
        /// <summary>
        /// Defaults: both times set to the current UTC time, unit id 0, firmware version -1, all
        /// numeric fields 0, no location and a fresh GUID as correlation id.
        /// </summary>
        public AlertZoneAlertOccurrenceExMessage() : this(DateTime.UtcNow, DateTime.UtcNow, 0, -1, 0, 0, 0, 0, 0, 0, 0, null, Guid.NewGuid().ToString())
        {
        }

        public AlertZoneAlertOccurrenceExMessage(DateTime messageTime, DateTime receiveTime, uint uiUnitId, int unitFWVer,
                                               ushort unitSessionNumber, ushort zoneId, byte alertGroup, ushort dbVersion,
                                               ushort zoneHeading, ushort zoneRadius, ushort distanceToCenter, IGPSInfo location, string correlationId) :
            base(AlertZoneCategoryMessages.Messages.AlertZoneAlertOccurrenceEx, messageTime, receiveTime, uiUnitId, unitFWVer, unitSessionNumber,
                 zoneId, alertGroup, dbVersion, location, correlationId, false)
        {
            AddField(new MessageFieldUShort(Fields.ZoneHeading.Name, zoneHeading));
            AddField(new MessageFieldUShort(Fields.ZoneRadius.Name, zoneRadius));
            AddField(new MessageFieldUShort(Fields.DistanceToCenter.Name, distanceToCenter));
            // Runs only here because the base was told not to serialize; doing it earlier would
            // leave out the three extended fields.
            FieldsToBuffer();
        }

        public AlertZoneAlertOccurrenceExMessage(byte[] buffer) : base(AlertZoneCategoryMessages.Messages.AlertZoneAlertOccurrenceEx, buffer, false)
        {
            AddField(new MessageFieldUShort(Fields.ZoneHeading.Name));
            AddField(new MessageFieldUShort(Fields.ZoneRadius.Name));
            AddField(new MessageFieldUShort(Fields.DistanceToCenter.Name));
            // Parses only after all three extra fields are registered, so the buffer is read into
            // the full field set at once.
            BufferToFields();
        }

        protected override void ReadXmlAttributes(XmlReader reader)
        {
            base.ReadXmlAttributes(reader);
            // ushort.Parse throws when an attribute is missing or outside 0 to 65535, for example
            // "70000", so all three attributes are required.
            ZoneHeading = ushort.Parse(reader.GetAttribute(Fields.ZoneHeading.Name));
            ZoneRadius = ushort.Parse(reader.GetAttribute(Fields.ZoneRadius.Name));
            DistanceToCenter = ushort.Parse(reader.GetAttribute(Fields.DistanceToCenter.Name));
        }

        protected override void WriteXmlAttributes(XmlWriter writer)
        {
            base.WriteXmlAttributes(writer);
            writer.WriteAttributeString(Fields.ZoneHeading.Name, ZoneHeading.ToString());
            writer.WriteAttributeString(Fields.ZoneRadius.Name, ZoneRadius.ToString());
            writer.WriteAttributeString(Fields.DistanceToCenter.Name, DistanceToCenter.ToString());
        }

        #endregion Construction
    }
}
