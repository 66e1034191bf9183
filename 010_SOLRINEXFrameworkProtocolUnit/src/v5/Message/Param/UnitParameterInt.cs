using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Param
{
    /// <summary>
    /// Four-byte unit parameter. The default range covers the whole uint range.
    /// </summary>
    public class UnitParameterInt : BaseUnitParameter
    {
        private const short SIZE = 4;

        public UnitParameterInt(
            string sName,
            int iStartAddress,
            bool bWritable,
            ParameterSecurityLevel securityLevle = ParameterSecurityLevel.Default)
            : this(
                sName, iStartAddress, bWritable, 
                uint.MinValue, uint.MaxValue,
                securityLevle)
        {
        }

        public UnitParameterInt(
            string sName,
            int iStartAddress,
            bool bWritable,
            uint iMinValue,
            uint iMaxValue, ParameterSecurityLevel securityLevle = ParameterSecurityLevel.Default)
            : base(sName, iStartAddress, SIZE, bWritable, iMinValue, iMaxValue, securityLevle)
        {
        }
        public override ParameterType ParamType
        {
            get { return ParameterType.INT; }
        }

        /// <summary>
        /// Accepts a byte array, an int or numeric text. Null, and text that does not parse as a
        /// uint, give false.
        /// </summary>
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
                // Reads the first four bytes big-endian, as ToBuffer writes them. An array
                // shorter than four bytes throws.
                uint iVal = BitConverter.ToUInt32(ToLittleEndian((byte[]) value, SIZE), 0);
                bIsValid = iVal >= MinValue && iVal <= MaxValue;
            }
            else if (value is int)
            {
                var iVal = (int) value;
                bIsValid = iVal >= MinValue && iVal <= MaxValue;
            }
            else
            {
                uint iVal;
                if (uint.TryParse(value.ToString(), out iVal))
                {
                    bIsValid = iVal >= MinValue && iVal <= MaxValue;
                }
            }
            return bIsValid;
        }

        /// <summary>
        /// An int or uint text is encoded big-endian. A byte array is passed through as it is, with
        /// no reordering.
        /// </summary>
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
                bytarBuffer = (byte[]) oValue;
            }
            else if (oValue is int)
            {
                // GetBytes uses the machine's byte order. On a little-endian machine, reversing
                // gives big-endian, so 1 becomes 00 00 00 01.
                bytarBuffer = BitConverter.GetBytes((int) oValue);
                Array.Reverse(bytarBuffer);
            }
            else
            {
                // Non-numeric text or a value outside the uint range throws FormatException or
                // OverflowException.
                uint iVal = uint.Parse(oValue.ToString());
                bytarBuffer = BitConverter.GetBytes(iVal);
                Array.Reverse(bytarBuffer);
            }
            return bytarBuffer;
        }
    }
}
