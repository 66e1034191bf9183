/*
 * Describes a two-byte integer unit parameter that checks values against its range and turns them
 * into big-endian bytes. IsValid accepts a byte array, a short or any value whose text parses as a
 * short. ToBuffer returns byte arrays unchanged and serialises the other two forms. Values that
 * parse fail validation with false but make ToBuffer throw.
 */
#region using directives

using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Param
{
    public class UnitParameterShort : BaseUnitParameter
    {
        #region CONSTRUCTOR /DESTRUCTOR

        /// <summary>
        /// Defaults the bounds to 0 and 65535, which are the ushort limits even though values are
        /// handled as short.
        /// </summary>
        public UnitParameterShort(string sName, int iStartAddress, bool bWritable) : 
            this(sName, iStartAddress, bWritable, ushort.MinValue, ushort.MaxValue)
        {}

        public UnitParameterShort(string sName, int iStartAddress, bool bWritable, ushort shMinValue, ushort shMaxValue) :
            base(sName, iStartAddress, SIZE, bWritable, shMinValue, shMaxValue, ParameterSecurityLevel.Technician)
        {}
        #endregion

        #region GETTER /SETTERS

        public override ParameterType ParamType
        {
            get { return ParameterType.Short; }
        }

        #endregion

        #region IBaseMsgParam Members

        public override bool IsValid(object value)
        {
            if (value == null) return false;

            if (value is byte[])
            {
                // Big-endian, as ToBuffer writes it.
                short shValue = BitConverter.ToInt16(ToLittleEndian((byte[]) value, SIZE), 0);
                return (shValue >= MinValue && shValue <= MaxValue);
            }

            if (value is short)
            {
                short shValue = (short) value;
                return (shValue >= MinValue && shValue <= MaxValue);
            }

            short iValue;
            // Text outside the short range, such as "40000", fails TryParse and is reported
            // invalid even if the bounds would allow it.
            if (Int16.TryParse(value.ToString(), out iValue))
                return (iValue >= MinValue && iValue <= MaxValue);
            return false;
        }

        public override byte[] ToBuffer(object oValue)
        {
            if (oValue == null)
                return null;

            // Passed through without checking that its length is SIZE.
            if (oValue is byte[])
                return (byte[]) oValue;
            
            if (oValue is short)
            {
                var tmp = BitConverter.GetBytes((short)oValue);
                // GetBytes follows host byte order, so on a little-endian host 258 gives [0x02,
                // 0x01] and reversing yields [0x01, 0x02].
                Array.Reverse(tmp);
                return tmp;
            }

            // Unlike IsValid, unparsable or out-of-range text throws here instead of returning
            // false.
            short shortValue = Int16.Parse(oValue.ToString());
            var tmp2 = BitConverter.GetBytes(shortValue);
            Array.Reverse(tmp2);
            return tmp2;
        }


        /// <summary>
        /// Hides the base SIZE and is the value of 2 that the second constructor passes to the
        /// base.
        /// </summary>
        public new static readonly short SIZE = sizeof (short);
        #endregion
    }
}
