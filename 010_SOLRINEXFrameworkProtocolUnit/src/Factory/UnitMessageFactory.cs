using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Factory;
using SOLRINEX.Framework.Protocol.Base.Interface;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Protocol.Unit.Message;
using SOLRINEX.Framework.Protocol.Unit.Messages;
using SOLRINEX.Framework.Protocol.Unit.Messages.General;

namespace SOLRINEX.Framework.Protocol.Unit.Factory
{
    /// <summary>
    /// The unit message factory: builds unit messages from buffers, type ids or command names, and
    /// maps firmware versions to the releases (minor versions) of the registered major versions.
    /// </summary>
    /// <remarks>
    /// Type ids are 0x20000000 | major version | direction | extended id (bits 8-15) | command id
    /// (MajorVersionType, MessageDirection; the extended id is 0 unless commands share an id);
    /// 0x2000FFFF is the unit bulk message. A raw buffer is read by the first
    /// registered major version whose header prefix it starts with. Buffers and type ids carry no
    /// firmware version, so they go to the newest release of that major version that knows the
    /// command (the v5 releases branch: 5.9.x does not hold every command of 5.3.7-5.8.x).
    /// </remarks>
    public class UnitMessageFactory : BaseMessageFactory
    {
        private const int DIRECTION_MASK = (int)MessageDirection.H2U | (int)MessageDirection.U2H;
        private const int HEADER_PREFIX_SIZE = 3;

        private readonly List<IMajorVersionFactory> m_lstMajorVersions = new List<IMajorVersionFactory>();
        private readonly SortedDictionary<int, IMinorVersion> m_dictMinorVersions = new SortedDictionary<int, IMinorVersion>();

        public static readonly UnitMessageFactory Factory = new UnitMessageFactory();

        #region Object Lifecycle

        private UnitMessageFactory()
            : base(MessageFactoryType.Unit)
        {
            // One line per firmware line in the build.
            AddMajorVersion(v4.MajorVersionFactory.Factory);
            AddMajorVersion(v5.MajorVersionFactory.Factory);
            AddMajorVersion(v57.MajorVersionFactory.Factory);
            AddMajorVersion(v6.MajorVersionFactory.Factory);
        }

        private void AddMajorVersion(IMajorVersionFactory majorVersion)
        {
            m_lstMajorVersions.Add(majorVersion);
            foreach (var minorVersion in majorVersion.MinorVersions)
            {
                m_dictMinorVersions[minorVersion.FirmwareVersion] = minorVersion;
            }
        }

        #endregion //Object Lifecycle

        #region Firmware versions

        public IMajorVersionFactory GetMajorVersion(MajorVersionType majorVersionType)
        {
            var majorVersion = m_lstMajorVersions.FirstOrDefault(m => m.MajorVersion == majorVersionType);
            if (majorVersion == null)
                throw new UnsupportedFirmwareException(string.Format("Major version {0} is not supported", BaseUnitMessage.GetMajorVersionName(majorVersionType)));
            return majorVersion;
        }

        /// <summary>
        /// The release of a firmware version: its own, else the closest lower registered one.
        /// </summary>
        public IMinorVersion GetMinorVersion(int iFwVersion)
        {
            IMinorVersion minorVersion = FindMinorVersion(iFwVersion);
            if (minorVersion == null)
                throw new UnsupportedFirmwareException(string.Format("Firmware Version {0} has no supported protocol version", iFwVersion));
            return minorVersion;
        }

        /// <summary>
        /// The release a firmware version falls to; null below the first release and above the
        /// maximum firmware version of that release, where it sets one.
        /// </summary>
        private IMinorVersion FindMinorVersion(int iFwVersion)
        {
            var minorVersion = m_dictMinorVersions.Where(kv => kv.Key <= iFwVersion).Select(kv => kv.Value).LastOrDefault();
            var parameters = minorVersion == null ? null : minorVersion.UnitParameters as BaseUnitParameters;
            return parameters != null && parameters.MaxFirmwareVersion > 0 && iFwVersion > parameters.MaxFirmwareVersion ? null : minorVersion;
        }

        /// <summary>
        /// "5.3.4.0" is firmware version 5340.
        /// </summary>
        public IMinorVersion GetMinorVersion(string sFwVersion)
        {
            return GetMinorVersion(ParseFirmwareVersion(sFwVersion));
        }

        public bool IsFirmwareSupported(int iFwVersion)
        {
            return FindMinorVersion(iFwVersion) != null;
        }

        public bool IsFirmwareSupported(string sFwVersion)
        {
            int iFwVersion;
            return TryParseFirmwareVersion(sFwVersion, out iFwVersion) && IsFirmwareSupported(iFwVersion);
        }

        /// <summary>
        /// The formatted versions of the releases of a major version, oldest first.
        /// </summary>
        public IEnumerable<string> GetSupportedFWs(MajorVersionType majorVersionType)
        {
            return GetMajorVersion(majorVersionType).MinorVersions.Select(v => v.FormattedFirmwareVersion).ToList();
        }

        /// <summary>
        /// Firmware correction hook of the protocols that report a coded version; the version as is.
        /// </summary>
        public static int GetCorrectedFirmwareVersion(int iFwVersion)
        {
            return iFwVersion;
        }

        private static bool TryParseFirmwareVersion(string sFwVersion, out int iFwVersion)
        {
            iFwVersion = 0;
            return !string.IsNullOrEmpty(sFwVersion) && int.TryParse(sFwVersion.Replace(".", string.Empty), out iFwVersion);
        }

        private static int ParseFirmwareVersion(string sFwVersion)
        {
            int iFwVersion;
            if (!TryParseFirmwareVersion(sFwVersion, out iFwVersion))
                throw new UnsupportedFirmwareException(string.Format("Firmware Version '{0}' is not a version", sFwVersion));
            return iFwVersion;
        }

        #endregion

        #region Messages by buffer and by name

        /// <summary>
        /// Reads a raw unit buffer; null when its command is unknown.
        /// </summary>
        public IBaseMessage GetMessage(MessageDirection direction, byte[] buffer)
        {
            // The major version's own table reads the command id: the frame layouts differ (v4 is ASCII).
            var majorVersion = GetMajorVersionByBuffer(buffer);
            byte byCmdId = GetDirectedMessages(majorVersion.LatestMinorVersion, direction).ExtractCommandId(buffer);
            var messages = FindDirectedMessages(majorVersion, direction, byCmdId);
            return messages == null ? null : messages.GetMessageByBuffer(buffer);
        }

        /// <summary>
        /// Builds a message by command name for a firmware version; msgParams follow the message's
        /// constructor after the unit id.
        /// </summary>
        public IBaseMessage GetMessage(MessageDirection direction, int iFwVersion, string sMsgName, uint uiUnitId, params object[] msgParams)
        {
            var messages = GetDirectedMessages(GetMinorVersion(iFwVersion), direction);
            var msg = messages.GetMessageByCommandName(sMsgName, uiUnitId, msgParams);
            if (msg == null)
                throw new UnsupportedCommandException(messages.GetCommandId(sMsgName), sMsgName);
            return msg;
        }

        private static IDirectedMessages GetDirectedMessages(IMinorVersion minorVersion, MessageDirection direction)
        {
            return direction == MessageDirection.H2U ? (IDirectedMessages)minorVersion.H2UMessages : minorVersion.U2HMessages;
        }

        private IMajorVersionFactory GetMajorVersionByBuffer(byte[] buffer)
        {
            string sPrefix = ExtractVersionPrefix(buffer);
            var majorVersion = m_lstMajorVersions.FirstOrDefault(m => m.HeaderPrefix == sPrefix);
            if (majorVersion == null)
                throw new SOLRINEXProtocolException(string.Format("Unknown unit message header '{0}'", sPrefix), buffer);
            return majorVersion;
        }

        #endregion

        #region Envelope (U2H layout)

        public uint ExtractUnitId(byte[] buffer)
        {
            return GetU2HMessages(buffer).ExtractUnitId(buffer);
        }

        public int ExtractCommandId(byte[] buffer)
        {
            return GetU2HMessages(buffer).ExtractCommandId(buffer);
        }

        public int ExtractDataLength(byte[] buffer)
        {
            return GetU2HMessages(buffer).ExtractDataLength(buffer);
        }

        public int ExtractBufferLength(byte[] buffer)
        {
            return GetU2HMessages(buffer).ExtractBufferLength(buffer);
        }

        /// <summary>
        /// The header the message starts with ("#DS").
        /// </summary>
        public string ExtractVersionPrefix(byte[] buffer)
        {
            CheckLength(buffer, HEADER_PREFIX_SIZE);
            return Encoding.ASCII.GetString(buffer, 0, HEADER_PREFIX_SIZE);
        }

        /// <summary>
        /// The U2H table of the major version whose header the buffer starts with (v4 frames are ASCII).
        /// </summary>
        private IU2HMessages GetU2HMessages(byte[] buffer)
        {
            return GetMajorVersionByBuffer(buffer).LatestMinorVersion.U2HMessages;
        }

        private static void CheckLength(byte[] buffer, int iLength)
        {
            if (buffer == null || buffer.Length < iLength)
                throw new SOLRINEXProtocolException(string.Format("Unit message buffer shorter than {0} bytes", iLength), buffer);
        }

        #endregion

        #region Messages by type id

        public override IBaseMessage GetMessage(int iMsgTypeId)
        {
            if (iMsgTypeId == UnitBulkMessage.MessageInfo.MessageTypeId)
                return new UnitBulkMessage();
            return GetDirectedMessages(iMsgTypeId).GetMessageByMsgTypeId(iMsgTypeId);
        }

        public override IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer)
        {
            if (iMsgTypeId == UnitBulkMessage.MessageInfo.MessageTypeId)
                return new UnitBulkMessage(buffer);
            return GetDirectedMessages(iMsgTypeId).GetMessageByBuffer(iMsgTypeId, buffer);
        }

        public override int GetMessageMaxSize(int iMsgTypeId)
        {
            if (iMsgTypeId == UnitBulkMessage.MessageInfo.MessageTypeId)
                return -1;
            return GetDirectedMessages(iMsgTypeId).MessageMaxSize;
        }

        public override string GetMessageTypeName(int iMsgTypeId)
        {
            if (iMsgTypeId == UnitBulkMessage.MessageInfo.MessageTypeId)
                return UnitBulkMessage.MessageInfo.MessageTypeName;
            var messages = GetDirectedMessages(iMsgTypeId);
            IBaseUnitCommand cmd = messages[iMsgTypeId & 0xFFFF];
            if (cmd == null || BaseUnitMessage.GetMessageTypeId(messages.MajorVerType, cmd) != iMsgTypeId)
                throw new SOLRINEXProtocolException(string.Format("Unknown unit message type id 0x{0:X8}", iMsgTypeId), (byte[])null);
            return BaseUnitMessage.GetMessageTypeName(messages.MajorVerType, cmd);
        }

        /// <summary>
        /// The type id of a type name such as "Unit.V5.U2H.GPS".
        /// </summary>
        public override int GetMessageTypeId(string sMsgType)
        {
            if (sMsgType == UnitBulkMessage.MessageInfo.MessageTypeName)
                return UnitBulkMessage.MessageInfo.MessageTypeId;
            foreach (var majorVersion in m_lstMajorVersions)
            {
                foreach (var direction in new[] { MessageDirection.H2U, MessageDirection.U2H })
                {
                    string sPrefix = BaseUnitMessageInfo.GenerateMessageTypeName(string.Format("Unit.{0}.{1}",
                        BaseUnitMessage.GetMajorVersionName(majorVersion.MajorVersion), BaseUnitMessage.GetDirectionName(direction)), string.Empty);
                    if (sMsgType == null || !sMsgType.StartsWith(sPrefix))
                        continue;
                    string sName = sMsgType.Substring(sPrefix.Length);
                    var messages = majorVersion.MinorVersions.Reverse().Select(v => GetDirectedMessages(v, direction))
                                               .FirstOrDefault(m => m.IsCommandSupported(sName));
                    IBaseUnitCommand cmd = messages == null ? null : messages[sName];
                    if (cmd != null && BaseUnitMessage.GetMessageTypeName(majorVersion.MajorVersion, cmd) == sMsgType)
                        return BaseUnitMessage.GetMessageTypeId(majorVersion.MajorVersion, cmd);
                }
            }
            throw new SOLRINEXProtocolException(string.Format("Unknown unit message type '{0}'", sMsgType), (byte[])null);
        }

        /// <summary>
        /// The table of the newest release that knows the command a type id names (the latest
        /// release's table when none does).
        /// </summary>
        private IDirectedMessages GetDirectedMessages(int iMsgTypeId)
        {
            if ((iMsgTypeId & (int)MessageFactoryType.MASK) != (int)MessageFactoryType.Unit)
                throw new SOLRINEXProtocolException(string.Format("0x{0:X8} is not a unit message type id", iMsgTypeId), (byte[])null);
            var majorVersionType = (MajorVersionType)(iMsgTypeId & (int)MajorVersionType.MASK);
            var direction = (MessageDirection)(iMsgTypeId & DIRECTION_MASK);
            var majorVersion = m_lstMajorVersions.FirstOrDefault(m => m.MajorVersion == majorVersionType);
            if (majorVersion == null || (direction != MessageDirection.H2U && direction != MessageDirection.U2H))
                throw new SOLRINEXProtocolException(string.Format("Unknown unit message type id 0x{0:X8}", iMsgTypeId), (byte[])null);
            return FindDirectedMessages(majorVersion, direction, iMsgTypeId & 0xFFFF) ??
                   GetDirectedMessages(majorVersion.LatestMinorVersion, direction);
        }

        /// <summary>
        /// The table of the newest release of a major version that knows a command id (or the low 16
        /// bits of a type id); null when none does.
        /// </summary>
        private static IDirectedMessages FindDirectedMessages(IMajorVersionFactory majorVersion, MessageDirection direction, int iCmdId)
        {
            var latest = GetDirectedMessages(majorVersion.LatestMinorVersion, direction);
            if (latest[iCmdId] != null)
                return latest;
            return majorVersion.MinorVersions.Reverse()
                               .Select(v => GetDirectedMessages(v, direction))
                               .FirstOrDefault(m => m[iCmdId] != null);
        }

        #endregion
    }
}
