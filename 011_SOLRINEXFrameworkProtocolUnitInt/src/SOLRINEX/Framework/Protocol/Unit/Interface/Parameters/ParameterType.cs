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
        String,

        // The releases spell the same types in several ways; each spelling shares its type's value.
        UInt8 = Byte, UINT8 = Byte, BYTE = Byte,
        Int16 = Short, INT16 = Short, Signed16bitInteger = Short,
        Int32 = Int, INT32 = Int, INT = Int,
        STRING = String,

        /// <summary>
        /// signed 8 bit
        /// </summary>
        SByte = 4, Int8 = SByte, INT8 = SByte, SignedChar = SByte,

        /// <summary>
        /// unsigned 16 bit
        /// </summary>
        UShort = 5, UInt16 = UShort, Uint16 = UShort, UINT16 = UShort, UNSIGNED_SHORT = UShort, Unsigned16bitInteger = UShort,

        /// <summary>
        /// unsigned 32 bit
        /// </summary>
        UInt = 6, UInt32 = UInt, Uint32 = UInt, UINT32 = UInt, UnsignedInteger = UInt,

        /// <summary>
        /// 64 bit
        /// </summary>
        Long = 7, Int64 = Long, LongNumber = Long,

        /// <summary>
        /// unsigned 16 bit * N
        /// </summary>
        ArrayOfUShort = 8, ArrayOfUInt16 = ArrayOfUShort, ArrayOfUint16 = ArrayOfUShort
    }
}
