namespace SOLRINEX.Framework.Protocol.Unit.Interface.Message
{
    /// <summary>
    /// Direction of a unit message. The value is OR-ed into message type ids (bits 16-17).
    /// </summary>
    public enum MessageDirection
    {
        NONE = 0,
        H2U = 1 << 16,
        HOST_TO_UNIT = H2U,
        U2H = 2 << 16,
        UNIT_TO_HOST = U2H
    }
}
