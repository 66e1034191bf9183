/*
 * Host-to-unit message set for firmware 5712; it adds nothing and passes the parameter list
 * unchanged to the 5708 set.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.v5708;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5712
{
    internal class H2UMessages : v5708.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }
    }
}
