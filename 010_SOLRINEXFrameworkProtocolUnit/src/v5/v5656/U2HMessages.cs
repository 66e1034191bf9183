/*
 * Reuses the v5654 U2HMessages behaviour unchanged, adding only a parameterless constructor.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5656 {
    internal class U2HMessages : SOLRINEX.Framework.Protocol.Unit.v5.v5654.U2HMessages {
        internal U2HMessages() {}
    }
}
