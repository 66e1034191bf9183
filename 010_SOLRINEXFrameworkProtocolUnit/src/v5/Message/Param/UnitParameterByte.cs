/*
 * Describes a one-byte unit parameter: it checks candidate values against a minimum and maximum
 * held by the base and turns them into a one-byte buffer. With the shorter constructor the range
 * is 0 to 255, so every byte passes IsValid.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Param
{
    public class UnitParameterByte : BaseUnitParameter
    {
        private const short SIZE = 1;

        public UnitParameterByte(
            string sName,
            int iStartAddress,
            bool bWritable, ParameterSecurityLevel securityLevle = ParameterSecurityLevel.Default)
            : this(
                  sName,
                  iStartAddress,
                   bWritable,
                   byte.MinValue, byte.MaxValue, securityLevle)
        {
        }

        public UnitParameterByte(
            string sName,
            int iStartAddress,
            bool bWritable,
            byte byMinValue,
            byte byMaxValue, ParameterSecurityLevel securityLevle = ParameterSecurityLevel.Default)
            : base(sName, iStartAddress, SIZE, bWritable, byMinValue, byMaxValue, securityLevle)
        {
        }

        public override ParameterType ParamType
        {
            get { return ParameterType.BYTE; }
        }

        public override bool IsValid(
            object value)
        {
            bool bIsValid = false;
            if (value == null)
            {
                bIsValid = false;
            }
            else if (value is byte[])
            {
                // Only the first element is checked; an empty array throws
                // IndexOutOfRangeException.
                byte byVal = ((byte[]) value)[0];
                bIsValid = byVal >= MinValue && byVal <= MaxValue;
            }
            else if (value is byte)
            {
                byte byVal = (byte) value;
                bIsValid = byVal >= MinValue && byVal <= MaxValue;
            }
            else
            {
                byte byVal;
                // Other types go through their text; an int 300 gives "300", which fails to parse,
                // so the result is false rather than an exception.
                if (byte.TryParse(value.ToString(), out byVal))
                {
                    bIsValid = byVal >= MinValue && byVal <= MaxValue;
                }
            }
            return bIsValid;
        }

        public override byte[] ToBuffer(
            object oValue)
        {
            byte[] bytarBuffer;
            if (oValue == null)
            {
                bytarBuffer = null;
            }
            else if (oValue is byte[])
            {
                // Handed back as given, with no length check.
                bytarBuffer = (byte[]) oValue;
            }
            else
            {
                bytarBuffer = new byte[1];
                // Text that is not a whole number from 0 to 255 makes byte.Parse throw, unlike
                // IsValid, which returns false for it.
                bytarBuffer[0] = oValue is byte ? (byte) oValue : byte.Parse(oValue.ToString());
            }
            return bytarBuffer;
        }
    }
}
