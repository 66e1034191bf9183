/*
 * Unit-to-host message set for firmware 5685, identical to the 5683 set.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.v5683;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5685
{
    internal class U2HMessages : v5683.U2HMessages
    {
        internal U2HMessages() 
        {
        }
    }
}
