/*
 * Firmware 7005 factory; it inherits 7004 as it stands, which keeps the 6000 command set and
 * builders.
 */
using SOLRINEX.Framework.Protocol.Unit.v6.v7004;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7005
{
    internal class H2UMessages : v7004.H2UMessages
    {
        internal H2UMessages(Interface.Parameters.IUnitParameters unitParameters) : base(unitParameters)
        {
        }
    }
}
