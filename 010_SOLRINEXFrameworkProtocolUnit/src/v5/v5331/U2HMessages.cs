using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5331
{
    internal class U2HMessages : v5100.U2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.U2HMessages Messages = v5.Messages.U2HMessages.Messages;

        internal U2HMessages()
        {
        }
    }
}
