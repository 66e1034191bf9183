/*
 * Unit-to-host catalogue that takes every lookup from the v5344 level unchanged.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5345
{
    internal class U2HMessages : v5344.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
