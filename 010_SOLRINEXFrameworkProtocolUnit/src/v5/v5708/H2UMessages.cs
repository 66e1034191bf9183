/*
 * Host-to-unit message set for firmware 5708; it adds nothing and passes the parameter list
 * unchanged to the 5696 set.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.v5696;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5708
{
    internal class H2UMessages : v5696.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }
    }
}
