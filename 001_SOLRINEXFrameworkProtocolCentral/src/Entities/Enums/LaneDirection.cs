/*
 * Lane direction stored in one byte; the default value 0 means Left, not None.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums
{
    public enum LaneDirection: byte
    {
        Left = 0,
        Right = 1,
        None = 2
    }
}
