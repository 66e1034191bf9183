using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5331
{
    internal class U2HMessages : v5100.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
