/*
 * Firmware 7003 factory; it inherits the 7002 chain unchanged, so it behaves like the 6000
 * factory.
 */
using SOLRINEX.Framework.Protocol.Unit.v6.v7002;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7003
{
    internal class H2UMessages : v7002.H2UMessages
    {
        internal H2UMessages(Interface.Parameters.IUnitParameters unitParameters) : base(unitParameters)
        {
        }
    }
}
