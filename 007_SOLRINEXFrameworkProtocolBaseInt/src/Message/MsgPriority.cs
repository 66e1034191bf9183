/*
 * Byte-sized priorities from VeryLow 1 to VeryHigh 6; the default value 0 has no name.
 */
namespace SOLRINEX.Framework.Protocol.Base.Interface.Message
{
    public enum MsgPriority : byte
    {
        VeryLow = 1,
        Low = 2,
        Normal = 3,
        AboveNormal = 4,
        High = 5,
        VeryHigh = 6
    }
}
