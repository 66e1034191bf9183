using System.Collections.Generic;
using SOLRINEX.Framework.Protocol.Base.Factory;
using SOLRINEX.Framework.Protocol.Base.Interface;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.General;
using SOLRINEX.Framework.Protocol.Unit.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Messages.General
{
    /// <summary>
    /// This messages will be sent in some case, by example - when we send more messages then CMS recieve buffer in this case we will recieve Bulk message from unit and the messages will be in the data of the bulk message
    /// we will always identify the outer most bulk message the the data inside it will be inner bulk messages and so on...
    /// so for the outer most message we will use the common bulk message 
    /// </summary>
    public class UnitBulkMessage : BulkMessage, IUnitBulkMessage
    {
        /// <summary>
        /// Will be used for the OUTER most Message - to keep the uint in the contact type of Unit Bulk messages
        /// </summary>
        public static readonly UnitGeneralMessageInfo MessageInfo =
            new UnitGeneralMessageInfo(0xFFFF, "BULK");

        #region Object Lifecycle

        /// <summary>
        /// Starts with no inner messages.
        /// </summary>
        public UnitBulkMessage()
            : this((IEnumerable<IBaseMessage>)null)
        { }

        public UnitBulkMessage(IEnumerable<IBaseMessage> messagse)
            : base(MessageInfo.MessageTypeName, MessageInfo.MessageTypeId, messagse)
        { }

        public UnitBulkMessage(byte[] byarrBuffer)
            : base(MessageInfo.MessageTypeName, MessageInfo.MessageTypeId, byarrBuffer)
        { }

        #endregion //Object Lifecycle

        /// <summary>
        /// Inner messages are decoded through the shared unit factory, so nested bulk messages
        /// resolve the same way as the outer one.
        /// </summary>
        protected override IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer)
        {
            return ((BaseMessageFactory)UnitMessageFactory.Factory).GetMessage(iMsgTypeId, buffer);
        }

        protected override string GetMessageTypeName(int iMsgTypeId)
        {
            return UnitMessageFactory.Factory.GetMessageTypeName(iMsgTypeId);
        }

    }

    /// <summary>
    /// Message info for general messages that belong to no protocol version or direction.
    /// </summary>
    public class UnitGeneralMessageInfo : BaseUnitMessageInfo
    {
        public UnitGeneralMessageInfo(ushort usMsgId, string sMsgName)
            : base(string.Empty, 0)
        {
            MessageTypeName = GenerateMessageTypeName(MessageFactoryType.General.ToString(),
                                                             sMsgName);
            // Ids use the same 0x20000000 prefix as versioned messages but with no version or
            // direction bits; for the bulk id 0xFFFF this gives 0x2000FFFF.
            MessageTypeId = 0x20000000 | usMsgId;
        }
    }
}
