namespace SOLRINEX.Framework.Protocol.Base.Interface.Message
{
    public enum MessageSerialazationType : byte
    {
        BINARY = 0, XML = 1, XML_NO_HEADER = 2,
        /// <summary>
        /// DEFAULT is an alias with the same value as BINARY.
        /// </summary>
        DEFAULT = BINARY,
    }
}
