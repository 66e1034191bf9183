namespace SOLRINEX.Framework.Protocol.Base.Interface.Message
{
    public enum MessageSerialazationType : byte
    {
        Binary = 0, Xml = 1, XML_NO_HEADER = 2,
        /// <summary>
        /// Named by MSMQMessageWrapper.Unwrap; nothing writes it.
        /// </summary>
        ProtoBuffer = 3,
        /// <summary>
        /// Latest and PerformanceAssembly name the current fastest format, the binary frame.
        /// </summary>
        Latest = Binary,
        PerformanceAssembly = Binary,
        /// <summary>
        /// DEFAULT is an alias with the same value as Binary.
        /// </summary>
        DEFAULT = Binary,
    }
}
