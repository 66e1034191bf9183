/*
 * Unit-to-host catalogue that takes every lookup from the v5332 level unchanged.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5340
{
    internal class U2HMessages : v5332.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
