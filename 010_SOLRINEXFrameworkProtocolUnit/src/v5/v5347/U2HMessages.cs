/*
 * Unit-to-host catalogue that takes every lookup from the v5346 level unchanged.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5347
{
    internal class U2HMessages : v5346.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
