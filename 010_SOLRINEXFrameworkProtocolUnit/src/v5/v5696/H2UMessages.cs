/*
 * Host-to-unit message set for firmware 5696; it adds nothing and passes the parameter list
 * unchanged to the 5685 set.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.v5685;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5696
{
    internal class H2UMessages : v5685.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }
    }
}
