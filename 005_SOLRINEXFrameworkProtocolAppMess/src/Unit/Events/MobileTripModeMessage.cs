/*
 * Defines the trip-mode event message, which adds a unit session serial number (int) and a
 * byte-sized trip mode to the trip message base, whose constructor also receives the trip id. As
 * with the other unit messages, values reach the fields by one of three paths: constructor
 * arguments, a raw byte buffer, or XML. Each path ends by syncing fields and buffer in the
 * direction of the data's source. The private setters exist for ReadXml, so callers see a
 * read-only message.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.App.Message;
using SOLRINEX.Framework.Protocol.App.Message.Field;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;


namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
    /// <summary>
    /// Unit Trip Mode Event message
    /// </summary>
    public class MobileTripModeMessage : BaseUnitTripMessage, IMobileTripModeMessage
    {
        /// <summary>
        /// Caches the XML element name that ReadXml looks for and WriteXml emits, so both use the
        /// same name.
        /// </summary>
        private readonly string NAME = UnitEventsCategoryMessages.Messages.MobileTripMode.Name;

        public TripModeType TripMode
        {
            get { return (TripModeType)this[Fields.TripModeType.Name].GetValue(); }
            private set { ((MessageFieldByte)this[Fields.TripModeType.Name]).SetValue((Byte)value); }
        }
        public int UnitSessionSN
        {
            get { return (int)this[Fields.UnitSessionSN.Name].GetValue(); }
            private set { ((MessageFieldInt)this[Fields.UnitSessionSN.Name]).SetValue(value); }
        }

        /// <summary>
        /// Defaults are the current UTC time for both timestamps, unit id 0, firmware version -1,
        /// trip id 0, session number 0 and the zero trip mode.
        /// </summary>
        public MobileTripModeMessage()
            : this(DateTime.UtcNow, DateTime.UtcNow, 0, -1,
            0, 0, default(TripModeType)) { }

        public MobileTripModeMessage(DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, int unitFWVersion,
            long tripId, int unitSessionSN, TripModeType eTripMode)
            : base(UnitEventsCategoryMessages.Messages.MobileTripMode, dtMsgTime, dtRcvTime, uiUnitId, unitFWVersion, tripId)
        {
            // The session number is registered before the trip mode. The buffer constructor below
            // adds the same fields in the same order, so keep the two in step when adding fields.
            AddField(new MessageFieldInt(Fields.UnitSessionSN.Name, unitSessionSN));
            AddField(new MessageFieldByte(Fields.TripModeType.Name, (byte)eTripMode));
            FieldsToBuffer();
        }
        public MobileTripModeMessage(byte[] byarrBuffer)
            : base(UnitEventsCategoryMessages.Messages.MobileTripMode, byarrBuffer)
        {
            // Zero placeholders only reserve the typed slots; BufferToFields overwrites them with
            // the values from the buffer.
            AddField(new MessageFieldInt(Fields.UnitSessionSN.Name, 0));
            AddField(new MessageFieldByte(Fields.TripModeType.Name, 0));
            BufferToFields();
        }


        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(NAME);
            // GetAttribute returns null for a missing attribute, and Int32.Parse then throws
            // ArgumentNullException; a non-numeric value throws FormatException.
            UnitSessionSN = Int32.Parse(reader.GetAttribute(Fields.UnitSessionSN.Name));
            TripMode = (TripModeType)reader.ReadAttributeAsEnum(Fields.TripModeType.Name, typeof(TripModeType));
            FieldsToBuffer();
        }
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(NAME);
            writer.WriteAttributeString(Fields.UnitSessionSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeEnum(Fields.TripModeType.Name, TripMode);
            writer.WriteEndElement();
        }

        public override string ToString()
        {
            // Lists the trip mode before the session number, which is the reverse of the field
            // order.
            return string.Format("{0}, {1}: {2}, {3}: {4}", base.ToString(), Fields.TripModeType.Name, TripMode, Fields.UnitSessionSN.Name, UnitSessionSN);
        }

    }
}
