/*
 * The same structure codes as v57, stored as short with NONE at zero, in the v6 namespace.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v6.Commands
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
