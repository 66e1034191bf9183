/*
 * Unit-to-host message set for firmware 5712, identical to the 5708 set.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.v5708;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5712
{
    internal class U2HMessages : v5708.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
