using System.Collections.Generic;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;

namespace SOLRINEX.Framework.Protocol.Unit.Messages
{
    /// <summary>
    /// Holds one direction's command table for one major version, keyed both by id and by
    /// upper-cased name.
    /// </summary>
    public abstract class BaseDirectedMessages : IDirectedMessages
    {
        private readonly Dictionary<string, IBaseUnitCommand> m_dictCommands = new Dictionary<string, IBaseUnitCommand>();
        private readonly Dictionary<int, IBaseUnitCommand> m_dictCommandsById = new Dictionary<int, IBaseUnitCommand>();
        private readonly int MessageTypeIdBase;


        #region Object Lifecycle


        protected BaseDirectedMessages(MajorVersionType majorVersionType, MessageDirection messageDirection, int iMsgMaxSize = 1024)
        {
            Direction = messageDirection;
            MajorVerType = majorVersionType;
            MessageMaxSize = iMsgMaxSize;
            // Message type ids are built by OR-ing 0x20000000 with the version and direction bits;
            // the command id fills the low byte in CommandIdToMessageTypeId.
            MessageTypeIdBase = 0x20000000 | (int)majorVersionType | (int)Direction;
        }


        #endregion //Object Lifecycle

        #region Implementation of IDirectedMessages

        public MessageDirection Direction { get; private set; }

        public MajorVersionType MajorVerType { get; private set; }

        public int MessageMaxSize { get; private set; }

        public abstract IBaseMessage GetMessageByBuffer(byte[] buffer);

        /// <summary>
        /// Reads a buffer as the message of a type id; tables whose commands share an id that the
        /// buffer does not tell apart pick the class by the type id.
        /// </summary>
        public virtual IBaseMessage GetMessageByBuffer(int iMsgTypeId, byte[] buffer)
        {
            return GetMessageByBuffer(buffer);
        }
        public abstract IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId);
        public abstract IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams);
        public abstract byte ExtractCommandId(byte[] buffer);
        public abstract short ExtractDataLength(byte[] buffer);
        public abstract short ExtractBufferLength(byte[] buffer);

        public virtual IBaseMessage GetMessageByCommandId(byte byCmdId)
        {
            int iMsdTypeId = CommandIdToMessageTypeId(byCmdId);
            return GetMessageByMsgTypeId(iMsdTypeId);
        }

        protected int CommandIdToMessageTypeId(byte byCmdId)
        {
            // Example: with a base of 0x20000000 and command id 0x05 the result is 0x20000005,
            // assuming version and direction flags do not overlap the low byte.
            return MessageTypeIdBase | byCmdId;
        }

        protected void AddCommand(IBaseUnitCommand cmd)
        {
            if (cmd == null)
                return;

            // A later command with the same name, or the same id and extended id (the low 16 bits
            // of its type id), replaces the earlier one. The plain command id, by which buffers are
            // read, keeps the command without an extended id, else the first one sharing the id.
            m_dictCommandsById[cmd.ExtendedId << 8 | cmd.Id] = cmd;
            if (!m_dictCommandsById.ContainsKey(cmd.Id))
                m_dictCommandsById[cmd.Id] = cmd;
            // Names are stored upper-cased so every name lookup is case-insensitive.
            m_dictCommands[cmd.Name.ToUpper()] = cmd;
        }

        protected void AddCommand(IUnitMessageInfo info)
        {
            if (info == null)
                return;
            AddCommand(info.Command);
        }

        protected void AddObsoleteCommand(string sCommandName)
        {
            if (string.IsNullOrWhiteSpace(sCommandName))
                return;
            // just remove the command from dictionaries 
            //   we keep the Command Id in the DictionaryById 
            //   so we can identify the messages and parse them correctly (It not supported just by the given Product)
            m_dictCommands.Remove(sCommandName.ToUpper());
        }

        public IBaseUnitCommand this[int cmdId] // get command by id, or by the low 16 bits of its type id
        {
            get
            {
                IBaseUnitCommand cmd;
                if (m_dictCommandsById.TryGetValue(cmdId, out cmd))
                    return cmd;
                return null;
            }
        }

        public IBaseUnitCommand this[string cmdName] // get command by name
        {
            get
            {
                IBaseUnitCommand cmd;
                // A null name throws here, since ToUpper is called before any check.
                if (m_dictCommands.TryGetValue(cmdName.ToUpper(), out cmd))
                    return cmd;
                return null;
            }
        }

        public bool IsCommandSupported(byte byCmdId)
        {
            // Obsolete commands still report as supported by id, because only the name table is
            // pruned.
            return m_dictCommandsById.ContainsKey(byCmdId);
        }

        public bool IsCommandSupported(string sCommandName)
        {
            if (string.IsNullOrEmpty(sCommandName))
            {
                return false;
            }
            return m_dictCommands.ContainsKey(sCommandName.ToUpper());
        }

        public byte GetCommandId(string sCommandName)
        {
            IBaseUnitCommand cmd = this[sCommandName];
            // 0xFF is returned when the name is unknown, so callers must not treat 0xFF as a real
            // command id.
            return cmd != null ? cmd.Id : (byte)0xFF;
        }

        /// <summary>
        /// The command id of a name for a given unit; every unit of a release shares one table.
        /// </summary>
        public byte GetCommandId(string sCommandName, uint uiUnitId)
        {
            return GetCommandId(sCommandName);
        }

        public string GetCommandName(byte byCommandId)
        {
            // if it supported return the name
            IBaseUnitCommand cmd = this[byCommandId];
            if (cmd != null)
                return cmd.Name;
            else
                return string.Empty;
        }

        public IEnumerable<string> ListCommands()
        {
            // Returns the live key collection of upper-cased names, not a copy.
            return m_dictCommands.Keys;
        }

        #endregion Implementation of IDirectedMessages
    }
}
