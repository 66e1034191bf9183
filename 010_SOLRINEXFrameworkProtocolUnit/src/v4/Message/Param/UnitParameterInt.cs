using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Param
{
    /// <summary>
    /// Four-byte unit parameter sent big-endian on the wire.
    /// </summary>
    public class UnitParameterInt : BaseUnitParameter
    {
        #region Constants

        private const short SIZE = 4;

        /// <summary>
        /// By default the upper bound is uint.MaxValue; the bounds are unsigned, and so are the
        /// values checked below.
        /// </summary>
        public UnitParameterInt(string sName, int iStartAddress, bool bWritable) : 
            this(sName, iStartAddress, bWritable, 0, uint.MaxValue)
        {
            
        }

        public UnitParameterInt(string sName, int iStartAddress,
            bool bWritable, uint iMinValue, uint iMaxValue)
            : base(sName, iStartAddress, SIZE, bWritable, iMinValue,
            iMaxValue, ParameterSecurityLevel.Install)
        {
        }

        #endregion

        public override ParameterType ParamType
        {
            get { return ParameterType.INT; }
        }

        #region IBaseUnitParameter Members

        /// <summary>
        /// Accepts a raw buffer, an int, or text that parses as a uint; null is rejected.
        /// </summary>
        public override bool IsValid(object value)
        {
            bool bValid = false;
            if (value == null)
                bValid = false;
            else if (value is byte[])
            {
                // Big-endian, as ToBuffer writes it.
                uint iVal = BitConverter.ToUInt32(ToLittleEndian((byte[])value, SIZE), 0);
                bValid = iVal >= MinValue && iVal <= MaxValue;
            }
            else if (value is int)
            {
                int iVal = (int)value;
                bValid = iVal >= MinValue && iVal <= MaxValue;
            }
            else
            {
                uint iVal;
                // A value that does not fit in a uint fails TryParse and is reported as invalid.
                if (uint.TryParse(value.ToString(), out iVal))
                {
                    bValid = iVal >= MinValue && iVal <= MaxValue;
                }
            }

            return bValid;
        }


        /// <summary>
        /// Converts the value to four bytes, most significant first.
        /// </summary>
        public override byte[] ToBuffer(object oValue)
        {
            byte[] bytarValue;
            if (oValue == null)
                bytarValue = null;
            else if (oValue is byte[])
                bytarValue = (byte[])oValue;
            else if (oValue is int)
            {
                byte[] bytarTmp = BitConverter.GetBytes((int)oValue);
                // BitConverter gives machine order, little-endian on x86, so reversing puts it
                // most significant first; for example, 1 becomes 00 00 00 01.
                Array.Reverse(bytarTmp);
                bytarValue = bytarTmp;
            }
            else
            {
                // uint.Parse throws on text that is not a uint.
                uint iVal = uint.Parse(oValue.ToString());
                byte[] bytarTmp = BitConverter.GetBytes(iVal);
                Array.Reverse(bytarTmp);
                bytarValue = bytarTmp;
            }
            return bytarValue;
        }


        #endregion
    }
}
