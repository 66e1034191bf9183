/*
 * Host-to-unit message set for firmware 5732; it only forwards the unit parameters to the v5729
 * set.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5732
{
    internal class H2UMessages : v5729.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {

        }
    }
}
