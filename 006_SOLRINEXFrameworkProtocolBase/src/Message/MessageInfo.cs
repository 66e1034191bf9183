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

        /// <param name="args">Extra data of the entry; no caller passes any.</param>
        public MessageInfo(BaseMessageCategory category, ushort usMsgId, string sMsgName, params object[] args)
        {
            Id = usMsgId;
            Name = sMsgName;
            MessageTypeId = category.TypeId | usMsgId;
            MessageTypeName = category.Name + NAME_SEPARATOR + sMsgName;
        }

        #region IMessageInfo Members

        public ushort Id { get; private set; }

        public string Name { get; private set; }

        public int MessageTypeId { get; private set; }

        public string MessageTypeName { get; private set; }

        #endregion
    }
}
