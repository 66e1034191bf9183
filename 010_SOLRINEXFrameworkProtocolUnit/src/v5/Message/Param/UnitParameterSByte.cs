/*
 * Describes a one-byte signed parameter that checks values against its configured minimum and
 * maximum and turns them into a single-byte buffer. IsValid accepts a raw byte array, a boxed
 * sbyte, or anything whose text parses as an sbyte. ToBuffer passes byte arrays through unchanged
 * and otherwise writes exactly one byte.
 */
#region Using

using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Param
{
    public class UnitParameterSByte : BaseUnitParameter
    {
        private const short SIZE = 1;

        #region Constructor

        public UnitParameterSByte(string paramName, int startAddress, bool isWritable = false, ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, sbyte minValue = sbyte.MinValue, sbyte maxValue = sbyte.MaxValue, bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
            : base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
        {

        }
        #endregion

        #region Methods
        public override ParameterType ParamType { get { return ParameterType.SignedChar; } }

        public override bool IsValid(object value)
        {
            if (null == value)
                return false;

            if (value is byte[])
            {
                // Only the first byte is read, and it is reinterpreted as signed, so 0xFF is
                // checked as -1.
                sbyte val = (sbyte)((byte[])value)[0];
                return val >= MinValue && val <= MaxValue;
            }

            if (value is sbyte)
            {
                var val = (sbyte)value;
                return val >= MinValue && val <= MaxValue;
            }
            sbyte result;
            if (sbyte.TryParse(value.ToString(), out result))
            {
                return result >= MinValue && result <= MaxValue;
            }
            return false;
        }

        public override byte[] ToBuffer(object oValue)
        {
            if (null == oValue)
                return null;

            if (oValue is byte[])
            {
                // A byte array is returned as given, with no length or range check.
                return (byte[])oValue;
            }

            var buffer = new byte[SIZE];

            // The byte cast keeps the bit pattern, so -1 is stored as 0xFF. Any other type goes
            // through its text, and sbyte.Parse throws for text outside -128..127.
            buffer[0] = oValue is sbyte ? (byte) ((sbyte) oValue) : (byte) sbyte.Parse(oValue.ToString());

            return buffer;
        }
        #endregion
    }
}
