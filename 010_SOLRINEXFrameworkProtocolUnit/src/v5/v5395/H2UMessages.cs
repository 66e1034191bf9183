using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.v5393;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5395
{
    /// <summary>
    /// Adds nothing; the v5393 command set applies as is.
    /// </summary>
    class H2UMessages : v5393.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            // All commands that are active for given version must be added here.
        }
    }
}
