/*
 * Codes stored as short that select a generic command structure; NONE is zero.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v57.Commands
{
    public enum U2HGenericCommandStructureType : short
    {
        NONE        = 0,
        FirmwareParams = 1,
        DriverKey   = 2,
        Ignition    = 3,
        RFID        = 4
    }
}
