using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Param
{
    /// <summary>
    /// 2-byte unit parameter (short), sent most significant byte first.
    /// </summary>
    public class UnitParameterShort : BaseUnitParameter
    {
        public static readonly short SIZE = 2;

        public UnitParameterShort(string paramName, int startAddress, bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, short minValue = short.MinValue, short maxValue = short.MaxValue,
            bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
            : base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
        {
        }

        public override ParameterType ParamType
        {
            get { return ParameterType.Signed16bitInteger; }
        }

        /// <summary>
        /// Accepts the unit's bytes, a short or text that parses as one; null and other text are invalid.
        /// </summary>
        public override bool IsValid(object value)
        {
            short tValue;
            if (value == null)
                return false;
            if (value is byte[])
                tValue = BitConverter.ToInt16(ToLittleEndian((byte[])value, SIZE), 0);
            else if (value is short)
                tValue = (short)value;
            else if (!short.TryParse(value.ToString(), out tValue))
                return false;
            return tValue >= MinValue && tValue <= MaxValue;
        }

        /// <summary>
        /// Null gives null and bytes pass through unchanged; other values are converted to short
        /// (throwing on text that does not parse).
        /// </summary>
        public override byte[] ToBuffer(object oValue)
        {
            if (oValue == null)
                return null;
            if (oValue is byte[])
                return (byte[])oValue;
            short tValue = oValue is short ? (short)oValue : short.Parse(oValue.ToString());
            byte[] buffer = BitConverter.GetBytes(tValue);
            Array.Reverse(buffer);
            return buffer;
        }
    }
}
