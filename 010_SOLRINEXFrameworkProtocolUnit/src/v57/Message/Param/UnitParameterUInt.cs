using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Param
{
    /// <summary>
    /// 4-byte unit parameter (uint), sent most significant byte first.
    /// </summary>
    public class UnitParameterUInt : BaseUnitParameter
    {
        public static readonly short SIZE = 4;

        /// <summary>
        /// An internal parameter (unit runtime data), not kept in the database by default.
        /// </summary>
        public static UnitParameterUInt CreateInternal(string paramName, int startAddress, bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, uint minValue = uint.MinValue, uint maxValue = uint.MaxValue,
            bool isDBPersistence = false)
        {
            return new UnitParameterUInt(paramName, startAddress, isWritable, securityLevel, minValue, maxValue, true, isDBPersistence);
        }

        public UnitParameterUInt(string paramName, int startAddress, bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, uint minValue = uint.MinValue, uint maxValue = uint.MaxValue,
            bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
            : base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
        {
        }

        public override ParameterType ParamType
        {
            get { return ParameterType.UInt; }
        }

        /// <summary>
        /// Accepts the unit's bytes, a uint or text that parses as one; null and other text are invalid.
        /// </summary>
        public override bool IsValid(object value)
        {
            uint tValue;
            if (value == null)
                return false;
            if (value is byte[])
                tValue = BitConverter.ToUInt32(ToLittleEndian((byte[])value, SIZE), 0);
            else if (value is uint)
                tValue = (uint)value;
            else if (!uint.TryParse(value.ToString(), out tValue))
                return false;
            return tValue >= MinValue && tValue <= MaxValue;
        }

        /// <summary>
        /// Null gives null and bytes pass through unchanged; other values are converted to uint
        /// (throwing on text that does not parse).
        /// </summary>
        public override byte[] ToBuffer(object oValue)
        {
            if (oValue == null)
                return null;
            if (oValue is byte[])
                return (byte[])oValue;
            uint tValue = oValue is uint ? (uint)oValue : uint.Parse(oValue.ToString());
            byte[] buffer = BitConverter.GetBytes(tValue);
            Array.Reverse(buffer);
            return buffer;
        }
    }
}
