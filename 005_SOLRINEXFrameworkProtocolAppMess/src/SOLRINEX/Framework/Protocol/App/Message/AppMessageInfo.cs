/*
 * Gives application-layer messages a metadata type that adds nothing to the base message info and
 * passes its category, id, name and extra arguments straight through.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message;

namespace SOLRINEX.Framework.Protocol.App.Message
{
    public class AppMessageInfo : MessageInfo, IAppMessageInfo
    {
        public AppMessageInfo(BaseMessageCategory category, ushort usMsgId, string sMsgName, params object[] args)
            : base(category, usMsgId, sMsgName, args)
        {

        }
    }
}
