/*
 * Adds the unit id and the unit firmware version as fields of unit messages, exposes them as
 * properties and makes the unit id the routing key. The value constructors fill both fields, and
 * the shorter one uses -1 for an unknown firmware version. The buffer constructor only declares
 * the fields. WriteXml writes a UnitMessage element after the base class's elements, and ReadXml
 * reads them back in that order.
 */
using System;
using System.Xml;

using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit;
using SOLRINEX.Framework.Protocol.App.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit
{
    /// <summary>
    /// Base for messages sent by one unit: the unit id and the unit firmware version follow the
    /// application fields in the buffer.
    /// </summary>
    public abstract class BaseUnitMessage : BaseAppMessage, IUnitMessage
    {
        #region Constants
        private const string XML_ELEMENT_NAME = "UnitMessage";

        private const string UNIT_ID = "UnitId";
        private const string UNIT_FW_VERSION = "UnitFirmwareVersion";

        /// <summary>
        /// A firmware version of -1 means the version is not known.
        /// </summary>
        private const int UNIT_FW_VERSION_UNKNOWN = -1;

        /// <summary>
        /// The 32-bit unit id and the 32-bit firmware version.
        /// </summary>
        private const int APP_UNIT_MESSAGE_SIZE = 8;
        #endregion // Constants

        #region Constructors
        /// <summary>
        /// Chains to the full constructor with UNIT_FW_VERSION_UNKNOWN, so a message built this way
        /// reports a firmware version of -1.
        /// </summary>
        protected BaseUnitMessage(IAppMessageInfo msgInfo, DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId)
            : this(msgInfo, dtMsgTime, dtRcvTime, uiUnitId, UNIT_FW_VERSION_UNKNOWN)
        {
        }

        protected BaseUnitMessage(IAppMessageInfo msgInfo, DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, int unitFWVersion)
            : base(msgInfo, dtMsgTime, dtRcvTime)
        {
            // The unit id comes before the firmware version, and the buffer constructor declares
            // them in the same order.
            AddField(new MessageFieldUInt(UNIT_ID, uiUnitId));
            AddField(new MessageFieldInt(UNIT_FW_VERSION, unitFWVersion));
        }

        protected BaseUnitMessage(IAppMessageInfo msgInfo, byte[] byarrBuffer)
            : base(msgInfo, byarrBuffer)
        {
            AddField(new MessageFieldUInt(UNIT_ID));
            AddField(new MessageFieldInt(UNIT_FW_VERSION));
        }
        #endregion // Constructors

        #region Properties
        public uint UnitId
        {
            get { return (uint)this[UNIT_ID].GetValue(); }
            // The setter is private and, in this class, only ReadXml uses it. The getter takes the
            // value from the field on each read.
            private set { ((MessageFieldUInt)this[UNIT_ID]).SetValue(value); }
        }

        public int UnitFirmwareVersion
        {
            get { return (int)this[UNIT_FW_VERSION].GetValue(); }
            private set { ((MessageFieldInt)this[UNIT_FW_VERSION]).SetValue(value); }
        }

        /// <summary>
        /// Messages of one unit share a routing key, as their protobuf payloads do.
        /// </summary>
        public override uint RoutingKey
        {
            // The key is the unit id itself, so every message of unit 42 has routing key 42.
            get { return UnitId; }
        }

        public override int ConstantSize
        {
            get
            {
                // 4 bytes of unit id plus 4 bytes of firmware version add 8 bytes to the
                // application message size.
                return base.ConstantSize + APP_UNIT_MESSAGE_SIZE;
            }
        }
        #endregion // Properties

        #region IXmlSerializable
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(XML_ELEMENT_NAME);
            // uint.Parse and int.Parse throw when an attribute is missing or is not a number, so a
            // bad UnitMessage element stops the read.
            UnitId = uint.Parse(reader.GetAttribute(UNIT_ID));
            UnitFirmwareVersion = int.Parse(reader.GetAttribute(UNIT_FW_VERSION));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(XML_ELEMENT_NAME);
            writer.WriteAttributeString(UNIT_ID, UnitId.ToString());
            writer.WriteAttributeString(UNIT_FW_VERSION, UnitFirmwareVersion.ToString());
            writer.WriteEndElement();
        }
        #endregion // IXmlSerializable

        #region Object Override
        public override string ToString()
        {
            return string.Format("{0}, UnitId:{1}, UnitFirmwareVersion:{2}", base.ToString(), UnitId, UnitFirmwareVersion);
        }
        #endregion // Object Override
    }
}
