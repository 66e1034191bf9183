/*
 * Lists system states as byte values 0x01 to 0x06; no member is zero, so a default value matches
 * none of them.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public enum U2HSystemState : byte
    {
        Restart           = 0x01,
        Drive             = 0x02,
        Sleep             = 0x03,
        Installation      = 0x04,
        Parking           = 0x05,
        Factory           = 0x06
    }
}
