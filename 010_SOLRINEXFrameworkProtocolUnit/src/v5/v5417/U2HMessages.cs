/*
 * Unit-to-host catalogue that takes every lookup from the v5364 level unchanged.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5417
{
    internal class U2HMessages : v5364.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
