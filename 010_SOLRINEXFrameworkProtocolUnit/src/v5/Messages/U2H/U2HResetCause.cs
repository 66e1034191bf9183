/*
 * Lists reset causes as byte values, with 1 to 4 taken implicitly and Unknown fixed at 255.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public enum U2HResetCause : byte
    {
        PowerUp = 0,
        BufferReset,
        RemoteReset,
        ModemSWReset,
        ModemHWReset,
        Unknown = 255
    }
}
