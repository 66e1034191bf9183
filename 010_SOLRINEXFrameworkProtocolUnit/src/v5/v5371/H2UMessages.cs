using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5371
{
    /// <summary>
    /// No new commands; this version inherits everything from v5370.
    /// </summary>
    class H2UMessages : v5370.H2UMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.H2UMessages Messages = v5.Messages.H2UMessages.Messages;

        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            // All commands that are active for given version must be added here.
        }
    }
}
