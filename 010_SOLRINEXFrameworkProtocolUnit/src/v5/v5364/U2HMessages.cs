/*
 * Unit-to-host catalogue that takes every lookup from the v5359 level unchanged.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5364
{
    internal class U2HMessages : v5359.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
