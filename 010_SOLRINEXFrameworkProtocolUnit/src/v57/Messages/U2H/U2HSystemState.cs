/*
 * Byte codes for system states, numbered 1 to 6; casting 0 gives an unnamed value.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public enum U2HSystemState : byte
    {
        Restart = 1,
        Drive = 2,
        Sleep = 3,
        
        Installation = 4,
        
        Parking = 5,

        Factory = 6
    }
}
