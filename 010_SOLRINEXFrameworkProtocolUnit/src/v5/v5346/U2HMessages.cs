/*
 * Unit-to-host catalogue that takes every lookup from the v5345 level unchanged.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5346
{
    internal class U2HMessages : v5345.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
