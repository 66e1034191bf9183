/*
 * Defines the basic GPS unit-session message, whose single payload field is a byte buffer holding
 * an encoded GPS fix. When built from values, an RMC string and GPS sequence number are encoded
 * through GPSInfo. When parsed, a buffer field is registered and then filled from the raw bytes.
 * Protected constructors take the message info and a completion flag, so derived messages can
 * reuse this layout and add fields before the buffer is built or parsed. The GPS property decodes
 * the field into a new GPSInfo on every read, and Validity and ToString rely on that.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.App.Message;
using static SOLRINEX.Framework.Protocol.App.Message.Fields;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Utils;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using MessageFields = SOLRINEX.Framework.Protocol.App.Message.Fields;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.GPSs
{
    public class GPSMessage : BaseUnitSessionMessage, IGPSMessage
    {
        #region C'Tor(s)
        /// <summary>
        /// Size this class adds to the base unit-session layout: just the GPS field.
        /// </summary>
        private static readonly int APP_GPS_MESSAGE_SIZE = MessageFields.GPS.Size;

        public GPSMessage() : this(DateTime.UtcNow, DateTime.UtcNow, 0, long.MinValue, string.Empty, 0, true)
        {

        }

        /// <summary>
        /// Public path fixed to the plain GPS message info.
        /// </summary>
        public GPSMessage(DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, long lTripId, string sGPSRMC, ushort usGPSSN, bool bIsCompleated = true)
            : this(UnitGPSCategoryMessages.Messages.GPS, dtMsgTime, dtRcvTime, uiUnitId, lTripId, sGPSRMC, usGPSSN, bIsCompleated)
        {

        }

        /// <summary>
        /// Derived classes pass their own message info and false for isCompleted, then call
        /// FieldsToBuffer after adding their own fields.
        /// </summary>
        protected GPSMessage(IAppMessageInfo msgInfo, DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, long lTripId, string sGPSRMC, ushort usGPSSN, bool isCompleted = true)
            : base(msgInfo, dtMsgTime, dtRcvTime, uiUnitId, lTripId)
        {
            var fld = new GPSInfo(sGPSRMC, usGPSSN);
            // The encoded GPSInfo bytes become the field's content.
            AddField(new MessageFieldBuffer(MessageFields.GPS.Name, fld.Buffer, 0));

            if (isCompleted)
                FieldsToBuffer();
        }

        public GPSMessage(byte[] byarrBuffer, bool bIsCompleated = true)
            : this(UnitGPSCategoryMessages.Messages.GPS, byarrBuffer, bIsCompleated)
        {

        }

        protected GPSMessage(IAppMessageInfo msgInfo, byte[] byarrBuffer, bool bIsCompleated = true)
            : base(msgInfo, byarrBuffer)
        {
            // The parse path registers an empty buffer field of fixed length, which BufferToFields
            // fills.
            AddField(new MessageFieldBuffer(MessageFields.GPS.Name, 19));

            if (bIsCompleated)
                BufferToFields();
        }
        #endregion C'Tor(s)

        #region Properties
        /// <summary>
        /// ERROR when the decoded fix reports itself invalid, otherwise OK; each check decodes the
        /// field again through GPS.
        /// </summary>
        public GPSStatus Validity
        {
            get
            {
                if (GPS == null || GPS.IsValid == false)
                    return GPSStatus.ERROR;

                return GPSStatus.OK;
            }
        }

        public IGPSInfo GPS
        {
            get
            {
                // Each read builds a new GPSInfo from the field's current bytes, so changes to the
                // returned object do not reach the message.
                return new GPSInfo((byte[])((MessageFieldBuffer)this[MessageFields.GPS.Name]).GetValue());
            }
            // Unlike the other setters, this one does not rebuild the buffer; ReadXml calls
            // FieldsToBuffer afterwards.
            private set
            {
                ((MessageFieldBuffer)this[MessageFields.GPS.Name]).SetValue(value.Buffer);
            }
        }

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + APP_GPS_MESSAGE_SIZE;
            }
        }

        #endregion Properties

        #region IXmlSerializable Members
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(UnitGPSCategoryMessages.Messages.GPS.Name);
            // With an empty GPS element, the GPS field keeps the value set at construction.
            if (reader.IsEmptyElement == false)
            {
                IGPSInfo gpsInfo = new GPSInfo();
                gpsInfo.ReadXml(reader);
                GPS = gpsInfo;
            }

            // Needed because the GPS setter leaves the buffer untouched.
            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(UnitGPSCategoryMessages.Messages.GPS.Name);

            // GPSInfo writes its own content inside the GPS element, which ReadXml hands back to
            // GPSInfo.ReadXml.
            GPS.WriteXml(writer);

            writer.WriteEndElement();
        }
        #endregion IXmlSerializable Members

        #region ToString
        public override string ToString()
        {
            return string.Format("{0}, {1}, Validity: {2}", base.ToString(), GPS, Validity);
        }
        #endregion ToString
    }
}
