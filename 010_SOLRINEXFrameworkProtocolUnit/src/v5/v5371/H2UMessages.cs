using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2UMessages;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5371
{
    /// <summary>
    /// No new commands; this version inherits everything from v5370.
    /// </summary>
    class H2UMessages : v5370.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            // All commands that are active for given version must be added here.
        }
    }
}
