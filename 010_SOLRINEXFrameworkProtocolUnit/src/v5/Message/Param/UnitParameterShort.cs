/*
 * Describes a two-byte numeric unit parameter. Validation accepts raw bytes, boxed shorts or any
 * value whose text parses as a short, and checks the result against the range that
 * BaseUnitParameter stores. Serialisation turns a short or parsable text into two bytes in the
 * reverse of BitConverter's order, and byte arrays pass through unchanged.
 */
using System;
using System.Linq;
using System.Text;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Param
{
    public class UnitParameterShort : BaseUnitParameter
    {
        /// <summary>
        /// Byte width passed to the base constructor, and the length given to ToLittleEndian when
        /// raw bytes are validated.
        /// </summary>
        public static readonly short SIZE = 2;

        #region Ctors

        /// <summary>
        /// Without explicit bounds the range is ushort.MinValue to ushort.MaxValue, that is 0 to
        /// 65535.
        /// </summary>
        public UnitParameterShort(string sName, int iStartAddress, bool bWritable, ParameterSecurityLevel securityLevle = ParameterSecurityLevel.Supervisor) : this(sName, iStartAddress, bWritable, ushort.MinValue, ushort.MaxValue, securityLevle)
        {
            
        }

        public UnitParameterShort(string sName, int iStartAddress, bool bWritable, ushort shMinValue, ushort shMaxValue, ParameterSecurityLevel securityLevle = ParameterSecurityLevel.Supervisor)
            : base(sName, iStartAddress, SIZE, bWritable, shMinValue, shMaxValue, securityLevle)
        {
        }

        #endregion // Ctors

        #region Overrides of BaseUnitParameters

        public override ParameterType ParamType
        {
            get { return ParameterType.Short; }
        }

        public override bool IsValid(object value)
        {
            bool bValid;

            if (value == null)
                bValid = false;
            else if (value is byte[])
            {
                // Raw bytes go through the base ToLittleEndian with SIZE before BitConverter reads
                // them as a signed 16-bit value.
                short shValue = BitConverter.ToInt16(ToLittleEndian((byte[])value, SIZE), 0);
                bValid = (shValue >= MinValue) && (shValue <= MaxValue);
            }
            else if (value is short)
            {
                var shValue = (short) value;
                bValid = (shValue >= MinValue) && (shValue <= MaxValue);
            }
// ReSharper disable RedundantIfElseBlock
            else
// ReSharper restore RedundantIfElseBlock
            {
                short shValue;
                // TryParse keeps bad text from throwing: "abc", or "40000", which is beyond short
                // range, simply yields false.
                if (short.TryParse(value.ToString(), out shValue))
                    bValid = (shValue >= MinValue) && (shValue <= MaxValue);
                else
                    bValid = false;
            }

            return bValid;
        }

        public override byte[] ToBuffer(object oValue)
        {
            byte[] buf;

            if (oValue == null)
                buf = null;
            else if (oValue is byte[])
            {
                buf = (byte[]) oValue;
            }
            else if (oValue is short)
            {
                var bytes = BitConverter.GetBytes((short)oValue);
                // BitConverter uses host byte order, so reversing puts the most significant byte
                // first on a little-endian host; 258 becomes {0x01, 0x02}.
                Array.Reverse(bytes);
                buf = bytes;
            }
// ReSharper disable RedundantIfElseBlock
            else
// ReSharper restore RedundantIfElseBlock
            {
                // Unlike IsValid, short.Parse throws FormatException or OverflowException on text
                // that is not a valid short.
                short iShortValue = short.Parse(oValue.ToString());
                var bytes = BitConverter.GetBytes(iShortValue);
                Array.Reverse(bytes);
                buf = bytes;
            }

            return buf;
        }

        #endregion // Overrides of BaseUnitParameters
    }
}
