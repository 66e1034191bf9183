/*
 * Unit-to-host message set for firmware 5696, identical to the 5685 set.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.v5685;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5696
{
    internal class U2HMessages : v5685.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
