using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Param
{
    /// <summary>
    /// 2-byte unit parameter (ushort), sent most significant byte first.
    /// </summary>
    public class UnitParameterUShort : BaseUnitParameter
    {
        public static readonly short SIZE = 2;

        /// <summary>
        /// An internal parameter (unit runtime data), not kept in the database by default.
        /// </summary>
        public static UnitParameterUShort CreateInternal(string paramName, int startAddress, bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, ushort minValue = ushort.MinValue, ushort maxValue = ushort.MaxValue,
            bool isInternal = true, bool isDBPersistence = false)
        {
            return new UnitParameterUShort(paramName, startAddress, isWritable, securityLevel, minValue, maxValue, isInternal, isDBPersistence);
        }

        public UnitParameterUShort(string paramName, int startAddress, bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, ushort minValue = ushort.MinValue, ushort maxValue = ushort.MaxValue,
            bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
            : base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
        {
        }

        public override ParameterType ParamType
        {
            get { return ParameterType.UShort; }
        }

        /// <summary>
        /// Accepts the unit's bytes, a ushort or text that parses as one; null and other text are invalid.
        /// </summary>
        public override bool IsValid(object value)
        {
            ushort tValue;
            if (value == null)
                return false;
            if (value is byte[])
                tValue = BitConverter.ToUInt16(ToLittleEndian((byte[])value, SIZE), 0);
            else if (value is ushort)
                tValue = (ushort)value;
            else if (!ushort.TryParse(value.ToString(), out tValue))
                return false;
            return tValue >= MinValue && tValue <= MaxValue;
        }

        /// <summary>
        /// Null gives null and bytes pass through unchanged; other values are converted to ushort
        /// (throwing on text that does not parse).
        /// </summary>
        public override byte[] ToBuffer(object oValue)
        {
            if (oValue == null)
                return null;
            if (oValue is byte[])
                return (byte[])oValue;
            ushort tValue = oValue is ushort ? (ushort)oValue : ushort.Parse(oValue.ToString());
            byte[] buffer = BitConverter.GetBytes(tValue);
            Array.Reverse(buffer);
            return buffer;
        }
    }
}
