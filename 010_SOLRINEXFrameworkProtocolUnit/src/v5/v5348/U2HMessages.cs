/*
 * Unit-to-host catalogue that takes every lookup from the v5347 level unchanged.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5348
{
    internal class U2HMessages : v5347.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
