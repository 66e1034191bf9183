using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Base.Message
{
    /// <summary>
    /// Catalogue entry of one message: its id within the category, its short name, and the type
    /// id and type name made from the category (e.g. 0x17F00001 / "App.GENERAL.Raw").
    /// </summary>
    public class MessageInfo : IMessageInfo
    {
        private const string NAME_SEPARATOR = ".";

        /// <param name="args">Extra data of the entry, kept for subclasses.</param>
        public MessageInfo(BaseMessageCategory category, ushort usMsgId, string sMsgName, params object[] args)
        {
            Category = category;
            Id = usMsgId;
            Name = sMsgName;
            Args = args;
            MessageTypeId = category.TypeId | usMsgId;
            MessageTypeName = GenerateMessageTypeName(category.Name, sMsgName);
        }

        /// <summary>
        /// For subclasses that set the type id and type name themselves.
        /// </summary>
        protected MessageInfo()
        {
        }

        /// <summary>
        /// Type name of a message: prefix and name joined by a dot.
        /// </summary>
        protected static string GenerateMessageTypeName(string sPrefix, string sMsgName)
        {
            if (string.IsNullOrEmpty(sPrefix))
            {
                return sMsgName;
            }
            return sPrefix + NAME_SEPARATOR + sMsgName;
        }

        public BaseMessageCategory Category { get; private set; }

        protected object[] Args { get; private set; }

        #region IMessageInfo Members

        public ushort Id { get; protected set; }

        public string Name { get; protected set; }

        public int MessageTypeId { get; protected set; }

        public string MessageTypeName { get; protected set; }

        #endregion

        public override string ToString()
        {
            return string.Format("{0} (0x{1:X8})", MessageTypeName, MessageTypeId);
        }
    }
}
