/*
 * Describes a one-byte unit parameter located at a start address. IsValid checks a candidate value
 * against the parameter's bounds, and ToBuffer turns a value into a one-byte buffer. The two
 * shorter constructors use the full 0 to 255 range and the Install security level, while the
 * longest one passes its own level, limits and flags through to the base.
 */
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Param
{
    public class UnitParameterByte : BaseUnitParameter
    {
        #region Constants

        private const short SIZE = 1;

        public UnitParameterByte(string sName, int iStartAddress,
            bool bWritable)
            : this(sName, iStartAddress, bWritable, byte.MinValue,
            byte.MaxValue)
        {
        }

        public UnitParameterByte(string sName, int iStartAddress,
            bool bWritable, byte byMinValue, byte byMaxValue)
            : base(sName, iStartAddress, SIZE, bWritable, byMinValue,
            byMaxValue, ParameterSecurityLevel.Install)
        {
        }

        /// <summary>
        /// The newer table shape (as UnitParameterUShort): security level, limits and the
        /// internal, database and auto-healing flags.
        /// </summary>
        public UnitParameterByte(string sName, int iStartAddress, bool bWritable,
            ParameterSecurityLevel securityLevel, byte byMinValue, byte byMaxValue,
            bool bIsInternal, bool bIsDBPersistence, bool bAutoHealingEnabled)
            : base(sName, iStartAddress, bWritable, bIsInternal, bIsDBPersistence,
            bAutoHealingEnabled, SIZE, byMinValue, byMaxValue, securityLevel)
        {
        }

        #endregion

        public override ParameterType ParamType
        {
            get { return ParameterType.BYTE; }
        }

        #region IBaseUnitParameter Members

        public override bool IsValid(object value)
        {
            bool bValid = false;
            // A null value is never valid.
            if (value == null)
                bValid = false;
            else if (value is byte[])
            {
                // For a buffer, only the first byte is checked against the bounds, and any later
                // bytes are ignored.
                byte byvalue = ((byte[])value)[0];
                bValid = byvalue >= MinValue && byvalue <= MaxValue;
            }
            else if (value is byte)
            {
                byte byvalue = (byte)value;
                bValid = byvalue >= MinValue && byvalue <= MaxValue;
            }
            else
            {
                byte byValue;
                // Other values are checked through their text form. For example, the int 42 gives
                // "42" and passes with the default range, while "300" or "abc" fail TryParse and
                // return false.
                if (byte.TryParse(value.ToString(), out byValue))
                    return byValue >= MinValue && byValue <= MaxValue;
            }
            return bValid;
        }


        public override byte[] ToBuffer(object oValue)
        {
            byte[] bytarValue;
            // A null value gives a null result rather than an empty buffer.
            if (oValue == null)
                bytarValue = null;
            else if (oValue is byte[])
                bytarValue = (byte[])oValue;
            else
            {
                // Any value that is not a byte array becomes a one-byte buffer; for example, the
                // int 7 becomes {0x07}. byte.Parse throws a FormatException or OverflowException
                // on text that is not a whole number from 0 to 255, such as "256".
                bytarValue = new byte[1];
                bytarValue[0] = oValue is byte ? (byte)oValue : byte.Parse(oValue.ToString());
            }
            return bytarValue;
        }


        #endregion
    }
}
