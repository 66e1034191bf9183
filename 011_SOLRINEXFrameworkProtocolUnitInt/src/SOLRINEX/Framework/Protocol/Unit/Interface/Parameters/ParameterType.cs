namespace SOLRINEX.Framework.Protocol.Unit.Interface.Parameters
{
    /// <summary>
    /// The sizes below are fixed widths except String, whose length depends on the value.
    /// </summary>
    public enum ParameterType
    {
        /// <summary>
        /// 8 bit
        /// </summary>
        Byte,

        /// <summary>
        /// 16 bit
        /// </summary>
        Short,

        /// <summary>
        /// 32 bit
        /// </summary>
        Int,

        /// <summary>
        /// 8 bit * N
        /// </summary>
        String
    }
}
