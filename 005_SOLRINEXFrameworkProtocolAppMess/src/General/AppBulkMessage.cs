/*
 * A bulk message that carries other messages, taking its own type name and id from the general
 * category's Bulk entry. Contained messages are rebuilt from their type id and bytes through
 * AppMessageFactory.Factory, which also resolves their type names.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Factory;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.General;

namespace SOLRINEX.Framework.Protocol.App.Messages.General
{
    public class AppBulkMessage : Base.Message.BulkMessage, IAppBulkMessage
    {
        /// <summary>
        /// Passing null selects the enumerable overload instead of the byte-array one.
        /// </summary>
        public AppBulkMessage() : this((IEnumerable<Base.Interface.Message.IBaseMessage>)null) { }

        public AppBulkMessage(IEnumerable<Base.Interface.Message.IBaseMessage> messagse) : base(s_BulkMsgInfo.MessageTypeName, s_BulkMsgInfo.MessageTypeId, messagse) { }

        public AppBulkMessage(byte[] byarrBuffer) : base(s_BulkMsgInfo.MessageTypeName, s_BulkMsgInfo.MessageTypeId, byarrBuffer) { }

        protected override IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer)
        {
            return AppMessageFactory.Factory.GetMessage(iMsgTypeId, buffer);
        }

        protected override string GetMessageTypeName(int iMsgTypeId)
        {
            return AppMessageFactory.Factory.GetMessageTypeName(iMsgTypeId);
        }

        /// <summary>
        /// Static, so it is set before any constructor reads its name and id.
        /// </summary>
        private static readonly IAppMessageInfo s_BulkMsgInfo = GeneralCategoryMessages.Messages.Bulk;

    }
}
