/*
 * Carries a unit's alert zone status (session number, active flag, status bitmap, GPS location and
 * correlation id) as named fields on top of BaseUnitMessage. The creating constructors add the
 * fields with the given values and call FieldsToBuffer, while the byte-array constructor adds the
 * same fields with defaults and calls BufferToFields. ReadXml and WriteXml map the fields to
 * attributes of an element named by MessageName, with the location as a GPS child element, and
 * ReadXml rebuilds the buffer afterward. Every property reads and writes through the base indexer
 * by field name.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.AlertZones;
using SOLRINEX.Framework.Protocol.App.Message.Field;
using static SOLRINEX.Framework.Protocol.App.Message.Fields;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using AppFields = SOLRINEX.Framework.Protocol.App.Message.Fields;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.AlertZones
{
    /// <summary>
    /// This message is sent to let us know about current Alert Zone status and active session .
    /// </summary>
    public class AlertZoneStatusMessage : BaseUnitMessage, IAlertZoneStatusMessage 
    {
        #region IAlertZoneStatusMessage Members

        /// <summary>
        /// Element name used by both ReadXml and WriteXml, so an override changes the XML element
        /// that is looked for and written.
        /// </summary>
        protected virtual string MessageName
        {
            get { return AlertZoneCategoryMessages.Messages.AlertZoneStatus .Name; }
        }

        /// <summary>
        /// Stored as an unsigned 16-bit field but exposed as short by reinterpreting the bits: a
        /// stored 65535 reads as -1, and setting -1 stores 65535.
        /// </summary>
        public short UnitSessionSN
        {
            get { return unchecked((short)(ushort)this[AppFields.UnitSessionSN.Name].GetValue()); }
            private set { ((MessageFieldUShort)this[AppFields.UnitSessionSN.Name]).SetValue((ushort)value); }
        }
      
        public byte SystemActive
        {
            get { return Convert.ToByte(this[AppFields.SystemActive.Name].GetValue()); }
            private set { ((MessageFieldByte)this[AppFields.SystemActive.Name]).SetValue(value); }
        }

        public byte SystemStatusBitmap
        {
            get { return Convert.ToByte(this[AppFields.SystemStatusBitmap.Name].GetValue()); }
            private set { ((MessageFieldByte)this[AppFields.SystemStatusBitmap.Name]).SetValue(value); }
        }

        public IGPSInfo Location {
            get { return (IGPSInfo) this[GPS.Name].GetValue(); }
            private set { ((MessageFieldGPS) this[GPS.Name]).SetValue(value); }
        }

        /// <summary>
        /// Returns null when the field value is null; unlike the other properties, its setter is
        /// public.
        /// </summary>
        public string CorrelationId
        {
            get { return this[AppFields.CorrelationId.Name].GetValue()?.ToString(); }
            set { ((MessageFieldString)this[AppFields.CorrelationId.Name]).SetValue(value, false); }
        }
        #endregion

        #region Ctor
        /// <summary>
        /// Defaults: both times are now in UTC, unit id 0, firmware -1, session, flag and bitmap 0,
        /// no location, and a fresh GUID string as correlation id.
        /// </summary>
        public AlertZoneStatusMessage()
            : this(DateTime.UtcNow, DateTime.UtcNow, 0, -1, 0, 0, 0, default(IGPSInfo), Guid.NewGuid().ToString())
        { }

        /// <summary>
        /// The Constructor to Create a message from zero
        /// </summary>
        public AlertZoneStatusMessage(DateTime messageTime, DateTime receiveTime, uint uiUnitId, int unitFWVer,
                                      ushort unitSessionNumber, byte systemActive ,byte systemStatusBitmap , IGPSInfo location, string correlationId)
            : this(AlertZoneCategoryMessages.Messages.AlertZoneStatus, messageTime, receiveTime, uiUnitId, unitFWVer, unitSessionNumber,systemActive,systemStatusBitmap, location, correlationId, true)
        { }

        /// <summary>
        /// Constructor to deserialize message
        /// </summary>
        public AlertZoneStatusMessage(byte[] buffer)
            : this(AlertZoneCategoryMessages.Messages.AlertZoneStatus, buffer, true)
        { }

        /// <summary>
        /// The Constructor to Create a message from zero
        /// </summary>
        internal AlertZoneStatusMessage(Interface.Message.IAppMessageInfo messageInfo, DateTime messageTime, DateTime receiveTime, uint uiUnitId, int unitFWVer, 
            ushort unitSessionNumber , byte systemActive , byte systemStatusBitmap , IGPSInfo location , string correlationId, bool isComplete)
            : base(messageInfo, messageTime, receiveTime, uiUnitId, unitFWVer)
        {
            // Fields are added with the same names and in the same order as in the byte-array
            // constructor; keep both lists matched when adding or moving a field.
            AddField(new MessageFieldUShort(AppFields.UnitSessionSN.Name, unitSessionNumber));
            AddField(new MessageFieldByte(AppFields.SystemActive.Name, systemActive));
            AddField(new MessageFieldByte(AppFields.SystemStatusBitmap.Name, systemStatusBitmap));
            AddField(new MessageFieldGPS(GPS.Name, location));
            // A null correlation id is stored as an empty string.
            AddField(new MessageFieldString(AppFields.CorrelationId, correlationId ?? string.Empty, false));

            // When isComplete is false, FieldsToBuffer is not called here, so the message holds
            // its fields without a built buffer.
            if (isComplete)
            {
                FieldsToBuffer();
            }
        }

        internal AlertZoneStatusMessage(Interface.Message.IAppMessageInfo messageInfo, byte[] buffer, bool isComplete)
            : base(messageInfo, buffer)
        {
            // Fields start with default values; BufferToFields below overwrites them from the
            // buffer handed to the base.
            AddField(new MessageFieldUShort(AppFields.UnitSessionSN.Name));
            AddField(new MessageFieldByte(AppFields.SystemActive.Name, 0));
            AddField(new MessageFieldByte(AppFields.SystemStatusBitmap.Name, 0));
            AddField(new MessageFieldGPS(Message.Fields.GPS.Name, default(IGPSInfo)));
            AddField(new MessageFieldString(AppFields.CorrelationId));

            if (isComplete)
            {
                BufferToFields();
            }
        }
        #endregion

        #region Implementation of IXmlSerializable

   

        public override void ReadXml(XmlReader reader)
        {
            // The base reads the common unit message part first, and the reader is then moved to
            // this message's own element.
            base.ReadXml(reader);

            reader.ReadToElement(MessageName);
            // Attributes are read while the reader sits on the message element, before it moves on
            // to the GPS child.
            ReadXmlAttributes(reader);

            reader.ReadToElement(GPS.Name);
            var gpsInfo = new GPSInfo();
            gpsInfo.ReadXml(reader);
            Location = gpsInfo;

            // Rebuilds the byte buffer so it matches the values just read from XML.
            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Output shape: a MessageName element carrying the field attributes, with a GPS child
            // element holding the location.
            writer.WriteStartElement(MessageName);
            WriteXmlAttributes(writer);

            writer.WriteStartElement(GPS.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        protected virtual void ReadXmlAttributes(XmlReader reader)
        {
            // Parsed as unsigned to match WriteXmlAttributes, so "65535" becomes -1. A missing
            // session, active or bitmap attribute makes Parse throw, while a missing correlation
            // id becomes empty.
            UnitSessionSN = (short)ushort.Parse(reader.GetAttribute(AppFields.UnitSessionSN.Name));
            SystemActive = byte.Parse(reader.GetAttribute(AppFields.SystemActive.Name));
            SystemStatusBitmap = byte.Parse(reader.GetAttribute(AppFields.SystemStatusBitmap.Name));
            CorrelationId = reader.GetAttribute(AppFields.CorrelationId.Name) ?? string.Empty;
        }

        protected virtual void WriteXmlAttributes(XmlWriter writer)
        {
            // Written through ushort so that a session of -1 appears as 65535 and reads back
            // unchanged.
            writer.WriteAttributeString(AppFields.UnitSessionSN.Name, ((ushort)UnitSessionSN).ToString());
            writer.WriteAttributeString(AppFields.SystemActive.Name, SystemActive.ToString());
            writer.WriteAttributeString(AppFields.SystemStatusBitmap.Name, SystemStatusBitmap.ToString());
            writer.WriteAttributeString(AppFields.CorrelationId.Name, CorrelationId ?? string.Empty);
        }
        #endregion
    }
}
