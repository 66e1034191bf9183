/*
 * Reuses the v5650 U2H message factory unchanged and adds no messages.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5654
{
    internal class U2HMessages : v5650.U2HMessages
    {
        internal U2HMessages()
        {

        }
    }
}
