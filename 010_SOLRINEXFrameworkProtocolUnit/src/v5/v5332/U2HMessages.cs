/*
 * Unit-to-host catalogue that takes every lookup from the v5331 level unchanged.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5332
{
    internal class U2HMessages : v5331.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
