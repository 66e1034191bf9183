/*
 * Host-to-unit message set for firmware 5719; it passes the unit parameters to the v5712 set and
 * adds nothing else.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.v5712;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5719
{
    internal class H2UMessages : v5712.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {

        }

    }
}
