using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Param
{
    /// <summary>
    /// 1-byte unit parameter (byte), sent most significant byte first.
    /// </summary>
    public class UnitParameterByte : BaseUnitParameter
    {
        public static readonly short SIZE = 1;

        /// <summary>
        /// An internal parameter (unit runtime data), not kept in the database by default.
        /// </summary>
        public static UnitParameterByte CreateInternal(string paramName, int startAddress, bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, byte minValue = byte.MinValue, byte maxValue = byte.MaxValue,
            bool isDBPersistence = false)
        {
            return new UnitParameterByte(paramName, startAddress, isWritable, securityLevel, minValue, maxValue, true, isDBPersistence);
        }

        public UnitParameterByte(string paramName, int startAddress, bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, byte minValue = byte.MinValue, byte maxValue = byte.MaxValue,
            bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
            : base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
        {
        }

        public override ParameterType ParamType
        {
            get { return ParameterType.Byte; }
        }

        /// <summary>
        /// Accepts the unit's bytes, a byte or text that parses as one; null and other text are invalid.
        /// </summary>
        public override bool IsValid(object value)
        {
            byte tValue;
            if (value == null)
                return false;
            if (value is byte[])
                tValue = ((byte[])value)[0];
            else if (value is byte)
                tValue = (byte)value;
            else if (!byte.TryParse(value.ToString(), out tValue))
                return false;
            return tValue >= MinValue && tValue <= MaxValue;
        }

        /// <summary>
        /// Null gives null and bytes pass through unchanged; other values are converted to byte
        /// (throwing on text that does not parse).
        /// </summary>
        public override byte[] ToBuffer(object oValue)
        {
            if (oValue == null)
                return null;
            if (oValue is byte[])
                return (byte[])oValue;
            byte tValue = oValue is byte ? (byte)oValue : byte.Parse(oValue.ToString());
            byte[] buffer = new[] { tValue };
            return buffer;
        }
    }
}
