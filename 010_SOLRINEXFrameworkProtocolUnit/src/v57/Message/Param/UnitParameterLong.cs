using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Param
{
    /// <summary>
    /// 8-byte unit parameter (long), sent most significant byte first.
    /// </summary>
    public class UnitParameterLong : BaseUnitParameter
    {
        public static readonly short SIZE = 8;

        public UnitParameterLong(string paramName, int startAddress, bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, long minValue = long.MinValue, long maxValue = long.MaxValue,
            bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
            : base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
        {
        }

        public override ParameterType ParamType
        {
            get { return ParameterType.Long; }
        }

        /// <summary>
        /// Accepts the unit's bytes, a long or text that parses as one; null and other text are invalid.
        /// </summary>
        public override bool IsValid(object value)
        {
            long tValue;
            if (value == null)
                return false;
            if (value is byte[])
                tValue = BitConverter.ToInt64(ToLittleEndian((byte[])value, SIZE), 0);
            else if (value is long)
                tValue = (long)value;
            else if (!long.TryParse(value.ToString(), out tValue))
                return false;
            return tValue >= MinValue && tValue <= MaxValue;
        }

        /// <summary>
        /// Null gives null and bytes pass through unchanged; other values are converted to long
        /// (throwing on text that does not parse).
        /// </summary>
        public override byte[] ToBuffer(object oValue)
        {
            if (oValue == null)
                return null;
            if (oValue is byte[])
                return (byte[])oValue;
            long tValue = oValue is long ? (long)oValue : long.Parse(oValue.ToString());
            byte[] buffer = BitConverter.GetBytes(tValue);
            Array.Reverse(buffer);
            return buffer;
        }
    }
}
