/*
 * Firmware 7008 factory; it extends 7007 with no overrides, so every message comes from 6000.
 */
using SOLRINEX.Framework.Protocol.Unit.v6.v7007;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7008
{
    internal class H2UMessages : v7007.H2UMessages
    {
        internal H2UMessages(Interface.Parameters.IUnitParameters unitParameters) : base(unitParameters)
        {
        }
    }
}
