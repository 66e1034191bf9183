using System;
using System.Xml;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit
{
    /// <summary>
    /// Base for unit messages that carry a trip number and a session sequential number, stored as
    /// the "TripId" and "SessionSN" fields after the base unit fields.
    /// </summary>
    public abstract class BaseUnitSessionMessage : BaseUnitMessage, IBaseUnitSessionMessage, IUnitSessionMessage
    {
        #region Constants
        /// <summary>
        /// The XML element name of the message.
        /// </summary>
        private const string XML_ELEMENT_NAME = "SSN";

        /// <summary>
        /// Indicates that no trip is in progress or assigned trip data.
        /// </summary>
        public const long TRIP_ID_NONE = long.MinValue;

        /// <summary>
        /// The field name of the session sequential number. GPSExt and the over-speed messages keep
        /// the number in their own "UnitSessionSN" field, so this one has another name and is not
        /// added for them (HasOwnSessionSN).
        /// </summary>
        private const string SESSION_SN = "SessionSN";

        /// <summary>
        /// The constant message size, in bytes.
        /// </summary>
        private const int APP_UNIT_SESSION_MESSAGE_SIZE = 8;

        /// <summary>
        /// The size of the "SessionSN" field, in bytes: the 32-bit session number.
        /// </summary>
        private const int SESSION_SN_SIZE = 4;
        #endregion // Constants

        #region Constructors
        protected BaseUnitSessionMessage(IAppMessageInfo msgInfo, DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, long lTripId)
            : base(msgInfo, dtMsgTime, dtRcvTime, uiUnitId)
        {
            // The field name "TripId" must match the indexer lookups in the TripId property.
            AddField(new MessageFieldLong("TripId", lTripId));
            if (!HasOwnSessionSN)
                AddField(new MessageFieldInt(SESSION_SN, 0));
        }

        protected BaseUnitSessionMessage(IAppMessageInfo msgInfo, DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, int unitFWVersion, long lTripId, int unitSessionSN)
            : base(msgInfo, dtMsgTime, dtRcvTime, uiUnitId, unitFWVersion)
        {
            AddField(new MessageFieldLong("TripId", lTripId));
            AddField(new MessageFieldInt(SESSION_SN, unitSessionSN));
        }

        protected BaseUnitSessionMessage(IAppMessageInfo msgInfo, byte[] byarrBuffer)
            : base(msgInfo, byarrBuffer)
        {
            // The field starts without a value here; callers must fill it from the buffer or from
            // XML before TripId is read.
            AddField(new MessageFieldLong("TripId"));
            if (!HasOwnSessionSN)
                AddField(new MessageFieldInt(SESSION_SN));
        }
        #endregion // Constructors

        #region Properties

        public long TripId
        {
            get
            {
                // The cast assumes the field holds a long; reading it before it has a value may
                // fail.
                return (long)this["TripId"].GetValue();
            }
            private set
            {
                ((MessageFieldLong)this["TripId"]).SetValue(value);
            }
        }

        /// <summary>
        /// Zero and negative trip ids, TRIP_ID_NONE among them, count as no trip.
        /// </summary>
        public bool IsTripIdValid
        {
            get { return TripId > 0; }
        }

        /// <summary>
        /// Implemented explicitly: GPSExt and the over-speed messages name their own ushort field
        /// UnitSessionSN (Fields.UnitSessionSN, through "using static").
        /// </summary>
        int IUnitSessionMessage.UnitSessionSN
        {
            get { return SessionSN; }
        }

        /// <summary>
        /// True for messages that keep the session number in their own ushort "UnitSessionSN" field
        /// (GPSExt and the over-speed messages): the base then adds no "SessionSN" field and reads
        /// theirs. The constructors read it, so an override answers a constant.
        /// </summary>
        protected virtual bool HasOwnSessionSN
        {
            get { return false; }
        }

        private int SessionSN
        {
            get { return HasOwnSessionSN ? (ushort)this[Fields.UnitSessionSN.Name].GetValue() : (int)this[SESSION_SN].GetValue(); }
            set { ((MessageFieldInt)this[SESSION_SN]).SetValue(value); }
        }

        /// <summary>
        /// The unit numbers sessions from 1, so 0 means no session.
        /// </summary>
        public bool IsUnitSessionSNValid
        {
            get { return SessionSN > 0; }
        }

        public override int ConstantSize
        {
            get
            {
                // Adds 8 bytes for the 64-bit trip number to the size of the base message.
                return base.ConstantSize + APP_UNIT_SESSION_MESSAGE_SIZE + (HasOwnSessionSN ? 0 : SESSION_SN_SIZE);
            }
        }
        #endregion // Properties

        #region IXmlSerializable
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // The SSN element must follow the base content, matching the order WriteXml uses.
            reader.ReadToElement(XML_ELEMENT_NAME);
            // long.Parse throws if the TripId attribute is missing or is not a valid number.
            TripId = long.Parse(reader.GetAttribute("TripId"));
            if (!HasOwnSessionSN)
                SessionSN = int.Parse(reader.GetAttribute(SESSION_SN));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(XML_ELEMENT_NAME);
            writer.WriteAttributeString("TripId", TripId.ToString());
            if (!HasOwnSessionSN)
                writer.WriteAttributeString(SESSION_SN, SessionSN.ToString());
            writer.WriteEndElement();
        }
        #endregion // IXmlSerializable

        #region Object Override
        public override string ToString()
        {
            return string.Format("{0}, TripId:{1}, UnitSessionSN:{2}", base.ToString(), TripId, SessionSN);
        }
        #endregion // Object Override
    }
}
