using System;
using System.Xml;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit
{
    /// <summary>
    /// Base for unit messages that carry a trip number, stored as the "TripId" field after the base
    /// unit fields.
    /// </summary>
    public abstract class BaseUnitSessionMessage : BaseUnitMessage, IBaseUnitSessionMessage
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
        /// The constant message size, in bytes.
        /// </summary>
        private const int APP_UNIT_SESSION_MESSAGE_SIZE = 8;
        #endregion // Constants

        #region Constructors
        protected BaseUnitSessionMessage(IAppMessageInfo msgInfo, DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, long lTripId)
            : base(msgInfo, dtMsgTime, dtRcvTime, uiUnitId)
        {
            // The field name "TripId" must match the indexer lookups in the TripId property.
            AddField(new MessageFieldLong("TripId", lTripId));
        }

        protected BaseUnitSessionMessage(IAppMessageInfo msgInfo, byte[] byarrBuffer)
            : base(msgInfo, byarrBuffer)
        {
            // The field starts without a value here; callers must fill it from the buffer or from
            // XML before TripId is read.
            AddField(new MessageFieldLong("TripId"));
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

        public override int ConstantSize
        {
            get
            {
                // Adds 8 bytes for the 64-bit trip number to the size of the base message.
                return base.ConstantSize + APP_UNIT_SESSION_MESSAGE_SIZE;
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
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(XML_ELEMENT_NAME);
            writer.WriteAttributeString("TripId", TripId.ToString());
            writer.WriteEndElement();
        }
        #endregion // IXmlSerializable

        #region Object Override
        public override string ToString()
        {
            return string.Format("{0}, TripId:{1}", base.ToString(), TripId);
        }
        #endregion // Object Override
    }
}
