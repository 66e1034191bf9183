/*
 * Unit-to-host catalogue that takes every lookup from the v5349 level unchanged.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5359
{
    internal class U2HMessages : v5349.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
