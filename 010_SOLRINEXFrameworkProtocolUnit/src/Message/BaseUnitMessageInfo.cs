using SOLRINEX.Framework.Protocol.Base.Interface;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Message
{
    /// <summary>
    /// Type id and type name of one unit message; versioned infos take both from the major
    /// version and the command, general ones set them in their own constructor.
    /// </summary>
    public class BaseUnitMessageInfo : IUnitMessageInfo
    {
        #region Object Lifecycle

        public BaseUnitMessageInfo(MajorVersionType majorVersionType, IBaseUnitCommand cmd)
        {
            Command = cmd;
            MessageTypeId = BaseUnitMessage.GetMessageTypeId(majorVersionType, cmd);
            MessageTypeName = BaseUnitMessage.GetMessageTypeName(majorVersionType, cmd);
        }

        public BaseUnitMessageInfo(string sMsgTypeName, int iMsgTypeId)
        {
            MessageTypeName = sMsgTypeName;
            MessageTypeId = iMsgTypeId;
        }

        #endregion //Object Lifecycle

        #region Implementation of IUnitMessageInfo

        public IBaseUnitCommand Command { get; private set; }

        public ushort Id
        {
            get { return (ushort)(MessageTypeId & 0xFFFF); }
        }

        public string Name
        {
            get { return Command != null ? Command.Name : MessageTypeName; }
        }

        public int MessageTypeId { get; protected set; }

        public string MessageTypeName { get; protected set; }

        #endregion

        /// <summary>
        /// Type names are the prefix and the message name joined by a dot, e.g. "Unit.V5.U2H.GPS".
        /// </summary>
        public static string GenerateMessageTypeName(string sPrefix, string sName)
        {
            if (string.IsNullOrEmpty(sPrefix))
                return sName;
            return sPrefix + "." + sName;
        }
    }
}
