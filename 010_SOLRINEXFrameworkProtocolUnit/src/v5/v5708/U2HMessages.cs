/*
 * Unit-to-host message set for firmware 5708, identical to the 5696 set.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.v5696;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5708
{
    internal class U2HMessages : v5696.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
