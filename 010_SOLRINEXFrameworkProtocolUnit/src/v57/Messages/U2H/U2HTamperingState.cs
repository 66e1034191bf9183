/*
 * Byte codes for tampering state: Install is 0, Remove is 1.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public enum U2HTamperingState : byte
    {
        Install = 0,
        Remove = 1
    }
}
