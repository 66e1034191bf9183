/*
 * Reuses the v5935 H2UMessages set unchanged; the constructor only forwards the given unit
 * parameters.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5936
{
    internal class H2UMessages:v5935.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }
    }
}
