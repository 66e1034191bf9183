/*
 * Firmware 7002 host-to-unit factory; it adds nothing and reuses every 6000 command, parser and
 * builder through inheritance.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.v6000;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7002
{
    internal class H2UMessages : v6000.H2UMessages
    {
        internal H2UMessages(Interface.Parameters.IUnitParameters unitParameters) : base(unitParameters)
        {
        }
    }
}
