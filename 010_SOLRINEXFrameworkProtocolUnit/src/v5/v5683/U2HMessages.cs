/*
 * Inherits the v5656 U2HMessages unchanged; its constructor stays internal.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5683 {
    internal class U2HMessages : SOLRINEX.Framework.Protocol.Unit.v5.v5656.U2HMessages {
        internal U2HMessages() {}
    }
}
