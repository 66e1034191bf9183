using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Param
{
    /// <summary>
    /// 4-byte unit parameter (int), sent most significant byte first.
    /// </summary>
    public class UnitParameterInt : BaseUnitParameter
    {
        public static readonly short SIZE = 4;

        public UnitParameterInt(string paramName, int startAddress, bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, int minValue = int.MinValue, int maxValue = int.MaxValue,
            bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
            : base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
        {
        }

        public override ParameterType ParamType
        {
            get { return ParameterType.Int; }
        }

        /// <summary>
        /// Accepts the unit's bytes, a int or text that parses as one; null and other text are invalid.
        /// </summary>
        public override bool IsValid(object value)
        {
            int tValue;
            if (value == null)
                return false;
            if (value is byte[])
                tValue = BitConverter.ToInt32(ToLittleEndian((byte[])value, SIZE), 0);
            else if (value is int)
                tValue = (int)value;
            else if (!int.TryParse(value.ToString(), out tValue))
                return false;
            return tValue >= MinValue && tValue <= MaxValue;
        }

        /// <summary>
        /// Null gives null and bytes pass through unchanged; other values are converted to int
        /// (throwing on text that does not parse).
        /// </summary>
        public override byte[] ToBuffer(object oValue)
        {
            if (oValue == null)
                return null;
            if (oValue is byte[])
                return (byte[])oValue;
            int tValue = oValue is int ? (int)oValue : int.Parse(oValue.ToString());
            byte[] buffer = BitConverter.GetBytes(tValue);
            Array.Reverse(buffer);
            return buffer;
        }
    }
}
