/*
 * Host-to-unit message set that passes the given parameter table to the v5364 level unchanged.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5417
{
    internal class H2UMessages : v5364.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }
    }
}
