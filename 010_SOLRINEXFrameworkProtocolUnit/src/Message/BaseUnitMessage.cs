using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Message
{
    /// <summary>
    /// Base of every unit protocol message. The type id and type name come from the major version
    /// and the command; the envelope values (prefix, length, command, unit id) are given by each
    /// major version's directed message classes.
    /// </summary>
    public abstract class BaseUnitMessage : BaseMessage, IBaseUnitModifierMessage
    {
        /// <summary>
        /// Name of the XML element that holds the envelope of a unit message.
        /// </summary>
        public const string ROOT_ELEMENT_NAME = "MESSAGE";

        public const string TIME_STAMP_FIELD_NAME = "TimeStamp";

        private const int UNIT_MESSAGE_TYPE_ID_PREFIX = 0x20000000;

        private uint m_uiUnitId;

        #region Object Lifecycle

        /// <summary>
        /// A new message for a unit; the derived class adds the fields and builds the buffer.
        /// </summary>
        protected BaseUnitMessage(MajorVersionType majorVersionType, IBaseUnitCommand cmd, uint uiUnitId)
            : base(GetMessageTypeName(majorVersionType, cmd), GetMessageTypeId(majorVersionType, cmd))
        {
            Command = cmd;
            m_uiUnitId = uiUnitId;
        }

        /// <summary>
        /// A message read from a buffer; the derived class adds the fields and parses the buffer.
        /// </summary>
        protected BaseUnitMessage(MajorVersionType majorVersionType, IBaseUnitCommand cmd, byte[] msgBuffer)
            : base(GetMessageTypeName(majorVersionType, cmd), GetMessageTypeId(majorVersionType, cmd), msgBuffer)
        {
            Command = cmd;
        }

        #endregion //Object Lifecycle

        #region Envelope

        public IBaseUnitCommand Command { get; private set; }

        public abstract byte MajorVersion { get; }

        public abstract byte VersionIdentifier { get; }

        public abstract string VersionPrefix { get; protected set; }

        public abstract short DataLength { get; protected set; }

        public abstract byte CommandId { get; protected set; }

        /// <summary>
        /// Messages with a unit id field override this; the others (H2U) keep the id given to them.
        /// </summary>
        public virtual uint UnitId
        {
            get { return m_uiUnitId; }
            set { m_uiUnitId = value; }
        }

        /// <summary>
        /// Message counter of the protocols that number their messages; 0 elsewhere.
        /// </summary>
        public virtual byte MsgCounter
        {
            get { return 0; }
        }

        #endregion

        #region Type id and name

        /// <summary>
        /// 0x20000000 | major version | direction | extended id (bits 8-15) | command id, so commands
        /// that share a command id get their own type ids.
        /// </summary>
        public static int GetMessageTypeId(MajorVersionType majorVersionType, IBaseUnitCommand cmd)
        {
            return UNIT_MESSAGE_TYPE_ID_PREFIX | (int)majorVersionType | (int)cmd.Direction | cmd.ExtendedId << 8 | cmd.Id;
        }

        /// <summary>
        /// "Unit.V5.U2H.GPS": the major version and direction are named by value, since several
        /// enum names share one value.
        /// </summary>
        public static string GetMessageTypeName(MajorVersionType majorVersionType, IBaseUnitCommand cmd)
        {
            return BaseUnitMessageInfo.GenerateMessageTypeName(
                string.Format("Unit.{0}.{1}", GetMajorVersionName(majorVersionType), GetDirectionName(cmd.Direction)),
                cmd.Name);
        }

        public static string GetMajorVersionName(MajorVersionType majorVersionType)
        {
            switch (majorVersionType)
            {
                case MajorVersionType.V4:
                    return "V4";
                case MajorVersionType.V5:
                    return "V5";
                case MajorVersionType.V57:
                    return "V57";
                case MajorVersionType.V6:
                    return "V6";
                default:
                    return ((int)majorVersionType).ToString("X");
            }
        }

        public static string GetDirectionName(MessageDirection direction)
        {
            return direction == MessageDirection.H2U ? "H2U" : direction == MessageDirection.U2H ? "U2H" : "General";
        }

        #endregion
    }
}
