namespace SOLRINEX.Framework.Protocol.Unit.Interface.Factory
{
    /// <summary>
    /// Unit firmware major versions. The value is OR-ed into message type ids
    /// (0x20000000 | major | direction | extended id in bits 8-15 | command id), so it lives in bits
    /// 20-23, clear of the direction bits and of the 16-bit message id. Names that callers spell differently share one value.
    /// </summary>
    public enum MajorVersionType
    {
        NONE = 0,
        V4 = 1 << 20,
        v4_6xxx = V4,
        V5 = 2 << 20,
        Version_1_0 = V5,
        MAJOR_UNIT_FW_VERSION_2 = V5,
        V57 = 3 << 20,
        VersionV5p7 = V57,
        V6 = 4 << 20,
        v6 = V6,
        mj_6 = V6,
        MASK = 0xF << 20
    }
}
