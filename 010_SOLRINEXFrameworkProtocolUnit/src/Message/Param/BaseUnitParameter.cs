using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.Message.Param
{
    /// <summary>
    /// A unit parameter: a named, typed value at a fixed unit memory address, with its limits,
    /// write permission and security level. The derived classes give the type, the validation and
    /// the big-endian buffer.
    /// </summary>
    public abstract class BaseUnitParameter : IUnitParameter
    {
        #region Object Lifecycle

        /// <summary>
        /// Older parameter tables: a name, address, size, write flag, limits and security level.
        /// </summary>
        protected BaseUnitParameter(string sName, int iStartAddress, short shMaxByteCount, bool bWritable,
            long lMinValue, long lMaxValue, ParameterSecurityLevel securityLevel)
            : this(sName, iStartAddress, bWritable, false, true, false, shMaxByteCount, lMinValue, lMaxValue, securityLevel)
        {
        }

        /// <summary>
        /// Older parameter tables, for values without numeric limits (strings).
        /// </summary>
        protected BaseUnitParameter(string sName, int iStartAddress, short shMaxByteCount, bool bWritable,
            ParameterSecurityLevel securityLevel)
            : this(sName, iStartAddress, shMaxByteCount, bWritable, 0, 0, securityLevel)
        {
        }

        /// <summary>
        /// Newer parameter tables, which also say whether the parameter is internal (unit runtime
        /// data), kept in the database and healed automatically.
        /// </summary>
        protected BaseUnitParameter(string sName, int iStartAddress, bool bWritable, bool bIsInternal,
            bool bIsDBPersistence, bool bAutoHealingEnabled, short shMaxByteCount, long lMinValue, long lMaxValue,
            ParameterSecurityLevel securityLevel)
        {
            Name = sName;
            StartAddress = iStartAddress;
            IsWritable = bWritable;
            MaxByteCount = shMaxByteCount;
            MinValue = lMinValue;
            MaxValue = lMaxValue;
            SecurityLevel = securityLevel;
        }

        #endregion //Object Lifecycle

        #region Implementation of IUnitParameter

        public abstract ParameterType ParamType { get; }
        public ParameterSecurityLevel SecurityLevel { get; private set; }
        public int StartAddress { get; private set; }
        public string Name { get; private set; }
        public bool IsWritable { get; private set; }
        public long MinValue { get; private set; }
        public long MaxValue { get; private set; }
        public short MaxByteCount { get; private set; }

        public abstract bool IsValid(object oValue);

        /// <summary>
        /// Fixed-size parameters always take their whole size.
        /// </summary>
        public virtual short ActualByteCount(object oValue)
        {
            return MaxByteCount;
        }

        public abstract byte[] ToBuffer(object oValue);

        #endregion

        public override string ToString()
        {
            return string.Format("{0} @0x{1:X8} ({2}, {3} bytes)", Name, StartAddress, ParamType, MaxByteCount);
        }

        /// <summary>
        /// The first iSize bytes in host order: the unit sends values most significant byte first,
        /// BitConverter reads the host order.
        /// </summary>
        protected static byte[] ToLittleEndian(byte[] bigEndian, int iSize)
        {
            var buffer = new byte[iSize];
            Array.Copy(bigEndian, buffer, iSize);
            Array.Reverse(buffer);
            return buffer;
        }
    }
}
