/*
 * Host-to-unit message set for firmware 5685; it adds nothing and passes the parameter list
 * unchanged to the 5683 set.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.v5683;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5685
{
    internal class H2UMessages : v5683.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }
    }
}
