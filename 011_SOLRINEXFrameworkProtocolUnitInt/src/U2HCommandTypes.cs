/*
 * Byte codes for command types, running 0x80 to 0x85 in steps of one, so every member has the high
 * bit set, as 0x80 is 128.
 */
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public enum U2HCommandTypes : byte
    {
        Ack = 0x80,
        Nak = 0x81,
        UnitRegister = 0x82,
        UnitStatus = 0x83,
        UnitLocation = 0x84,
        UnitWarning = 0x85
    }
}
