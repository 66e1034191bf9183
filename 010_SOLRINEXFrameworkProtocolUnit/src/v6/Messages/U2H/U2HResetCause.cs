/*
 * The same reset cause codes as v57: 0 to 4 are named causes, and 0xFF means Unknown.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public enum U2HResetCause : byte
    {
        PowerUp = 0,
        BufferReset = 1,
        RemoteReset = 2,
        ModemSWReset = 3,
        ModemHWReset = 4,
        
        Unknown = 0xFF,
    }
}
