/*
 * Firmware 7004 factory; it derives from 7003 and overrides nothing, so its messages match 6000.
 */
using SOLRINEX.Framework.Protocol.Unit.v6.v7003;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7004
{
    internal class H2UMessages : v7003.H2UMessages
    {
        internal H2UMessages(Interface.Parameters.IUnitParameters unitParameters) : base(unitParameters)
        {
        }
    }
}
