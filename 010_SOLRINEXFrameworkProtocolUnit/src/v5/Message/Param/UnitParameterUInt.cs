/*
 * Describes a four-byte unsigned parameter stored big-endian. IsValid decodes byte arrays through
 * ToLittleEndian, takes uint values directly and parses any other value from its text, then checks
 * MinValue..MaxValue. ToBuffer is the inverse: it reverses BitConverter output, or returns a byte
 * array untouched. CreateInternal is a shortcut that marks the parameter internal.
 */
#region Using

using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Param
{
    public class UnitParameterUInt : BaseUnitParameter
    {
        private const short SIZE = 4;

        #region Constructor
        /// <summary>
        /// Forwards to the constructor with isInternal set to true. Database persistence defaults
        /// to false here, while the constructor defaults it to true. Auto-healing keeps the
        /// constructor default of false.
        /// </summary>
        public static UnitParameterUInt CreateInternal(string paramName, int startAddress, bool isWritable = false, ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, uint minValue = uint.MinValue, uint maxValue = uint.MaxValue, bool isDBPersistence = false)
        {
            return new UnitParameterUInt(paramName, startAddress, isWritable, securityLevel, minValue, maxValue, true, isDBPersistence);
        }

        public UnitParameterUInt(string paramName, int startAddress, bool isWritable = false, ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, uint minValue = uint.MinValue, uint maxValue = uint.MaxValue, bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
            : base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
        {
        }
        #endregion

        #region Methods
        public override ParameterType ParamType
        {
            get { return ParameterType.UnsignedInteger; }
        }

        public override bool IsValid(object value)
        {
            bool valid = false;

            if (null == value)
                valid = false;
            else if (value is byte[])
            {
                // Big-endian, as ToBuffer writes it.
                uint val = BitConverter.ToUInt32(ToLittleEndian((byte[])value, SIZE), 0);
                valid = val >= MinValue && val <= MaxValue;
            }
            else if (value is uint)
            {
                var val = (uint)value;
                valid = val >= MinValue && val <= MaxValue;
            }
            else
            {
                uint result;
                // Text such as "-1" fails uint.TryParse, so negative input is invalid rather than
                // wrapped.
                if (uint.TryParse(value.ToString(), out result))
                {
                    valid = result >= MinValue && result <= MaxValue;
                }
            }
            return valid;
        }

        public override byte[] ToBuffer(object oValue)
        {
            if (null == oValue)
                return null;

            if (oValue is byte[])
            {
                return (byte[])oValue;
            }

            if (oValue is uint)
            {
                // With 0x01020304, the reversed GetBytes output is {0x01, 0x02, 0x03, 0x04}, most
                // significant byte first.
                byte[] buffer = BitConverter.GetBytes((uint)oValue);
                Array.Reverse(buffer);
                return buffer;
            }
            else
            {
                // uint.Parse throws FormatException or OverflowException for non-numeric or
                // negative text. The MinValue..MaxValue range is not enforced on this path.
                uint tmp = uint.Parse(oValue.ToString());
                byte[] buffer = BitConverter.GetBytes(tmp);
                Array.Reverse(buffer);
                return buffer;
            }
        }
        #endregion
    }
}
