/*
 * Firmware 7007 factory; it derives from 7006 without overrides and keeps the inherited 6000
 * behaviour.
 */
using SOLRINEX.Framework.Protocol.Unit.v6.v7006;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7007
{
    internal class H2UMessages : v7006.H2UMessages
    {
        internal H2UMessages(Interface.Parameters.IUnitParameters unitParameters) : base(unitParameters)
        {
        }
    }
}
