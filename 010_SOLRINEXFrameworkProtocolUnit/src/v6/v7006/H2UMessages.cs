/*
 * Firmware 7006 factory; it passes the parameters straight to 7005 and changes no message
 * handling.
 */
using SOLRINEX.Framework.Protocol.Unit.v6.v7005;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7006
{
    internal class H2UMessages : v7005.H2UMessages
    {
        internal H2UMessages(Interface.Parameters.IUnitParameters unitParameters) : base(unitParameters)
        {
        }
    }
}
