/*
 * Defines the rest-alert event message: a GPS fix plus two short values, a rest limit and a grace
 * period, on top of the session message base, which takes both the trip id and the session number.
 * Values arrive through constructor arguments, a raw byte buffer, or XML. In XML the two numbers
 * are attributes of the message element, and the GPS data sits in a nested element that GPSInfo
 * reads and writes itself. After any change, the fields and the buffer are synced.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.App.Message;
using SOLRINEX.Framework.Protocol.App.Message.Field;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;


namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
    /// <summary>
    /// Unit Rest Alert Event message
    /// </summary>
    public class RestAlertUnitMessage : BaseUnitSessionMessage, IRestAlertUnitMessage
    {
        private readonly string NAME = UnitEventsCategoryMessages.Messages.RestAlertUnitMessage.Name;

        public IGPSInfo GPS
        {
            get { return (IGPSInfo)this[Fields.GPS.Name].GetValue(); }
            private set { ((MessageFieldGPS)this[Fields.GPS.Name]).SetValue(value); }
        }
        public Int16 RestAlertLimitInMin
        {
            get { return (Int16)this[Fields.RestAlertLimitInMin.Name].GetValue(); }
            private set { ((MessageFieldShort)this[Fields.RestAlertLimitInMin.Name]).SetValue(value); }
        }
        public Int16 RestAlertGraceInMin
        {
            get { return (Int16)this[Fields.RestAlertGraceInMin.Name].GetValue(); }
            private set { ((MessageFieldShort)this[Fields.RestAlertGraceInMin.Name]).SetValue(value); }
        }

        /// <summary>
        /// The default uses a fresh GPSInfo rather than null, along with zero limit and grace, the
        /// current UTC times and firmware version -1.
        /// </summary>
        public RestAlertUnitMessage()
            : this(DateTime.UtcNow, DateTime.UtcNow, 0, -1,
            0, 0, new GPSInfo(), 0, 0)
        {
        }
        public RestAlertUnitMessage(DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, int unitFWVersion,
            long tripId, int unitSessionSN, IGPSInfo gps, Int16 restAlertLimitInMin, Int16 restAlertGraceInMin)
            : base(UnitEventsCategoryMessages.Messages.RestAlertUnitMessage, dtMsgTime, dtRcvTime, uiUnitId, unitFWVersion, tripId, unitSessionSN)
        {
            // The GPS field comes before the two shorts here and in the buffer constructor; this
            // shared order is what both constructors rely on.
            AddField(new MessageFieldGPS(Fields.GPS.Name, gps));
            AddField(new MessageFieldShort(Fields.RestAlertLimitInMin.Name, restAlertLimitInMin));
            AddField(new MessageFieldShort(Fields.RestAlertGraceInMin.Name, restAlertGraceInMin));

            FieldsToBuffer();
        }
        public RestAlertUnitMessage(byte[] buffer)
            : base(UnitEventsCategoryMessages.Messages.RestAlertUnitMessage, buffer)
        {
            // The GPS slot starts as null and the shorts use their parameterless form;
            // BufferToFields is expected to fill all three.
            AddField(new MessageFieldGPS(Fields.GPS.Name, null));
            AddField(new MessageFieldShort(Fields.RestAlertLimitInMin.Name));
            AddField(new MessageFieldShort(Fields.RestAlertGraceInMin.Name));

            BufferToFields();
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(NAME);
            // Int16.Parse rejects values outside -32768 to 32767 with OverflowException, and a
            // missing attribute makes it throw ArgumentNullException.
            RestAlertLimitInMin = Int16.Parse(reader.GetAttribute(Fields.RestAlertLimitInMin.Name));
            RestAlertGraceInMin = Int16.Parse(reader.GetAttribute(Fields.RestAlertGraceInMin.Name));

            // The reader moves to the nested GPS element, and a new GPSInfo parses it before being
            // stored through the private setter.
            reader.ReadToElement(Fields.GPS.Name);
            GPSInfo gps = new GPSInfo();
            gps.ReadXml(reader);
            GPS = gps;

            // This must run after the GPS has been read, so that all three fields are in the
            // buffer.
            FieldsToBuffer();
        }
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(NAME);
            // Both attributes must be written before the nested GPS element is opened, because
            // XmlWriter does not accept attributes once child content has started.
            writer.WriteAttributeString(Fields.RestAlertLimitInMin.Name, RestAlertLimitInMin.ToString());
            writer.WriteAttributeString(Fields.RestAlertGraceInMin.Name, RestAlertGraceInMin.ToString());

            // GPS is typed as IGPSInfo, so it is cast to IXmlSerializable to write itself; an
            // implementation without that interface would throw InvalidCastException.
            writer.WriteStartElement(Fields.GPS.Name);
            ((IXmlSerializable)(GPS)).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        public override string ToString()
        {
            // Shows only the two time values after the base text; the GPS fix is not included.
            return string.Format(@"{0}, {1}: {2}, {3}: {4}", base.ToString(), Fields.RestAlertLimitInMin.Name, RestAlertLimitInMin,
                Fields.RestAlertGraceInMin.Name, RestAlertGraceInMin);
        }

    }
}
