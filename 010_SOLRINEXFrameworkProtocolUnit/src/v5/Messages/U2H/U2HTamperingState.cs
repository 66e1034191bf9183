/*
 * Lists two tampering states as bytes: Install is 0x00 and Remove takes 0x01 implicitly.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public enum U2HTamperingState : byte
    {
        Install = 0x00,
        Remove
    }
}
