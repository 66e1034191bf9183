/*
 * Host-to-unit message set for firmware 5729; it only forwards the unit parameters to the v5719
 * set.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using V5719 = SOLRINEX.Framework.Protocol.Unit.v5.v5719;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5729
{
    internal class H2UMessages : V5719.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            // Intentionally do nothing
        }
    }
}
