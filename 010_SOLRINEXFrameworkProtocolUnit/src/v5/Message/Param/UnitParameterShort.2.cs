/*
 * Describes a two-byte signed parameter whose wire form is big-endian. ToBuffer reverses the bytes
 * BitConverter produces, and IsValid undoes this with ToLittleEndian before decoding a byte array.
 * A value is valid only if it decodes or parses to a short within MinValue..MaxValue. Null is
 * invalid in IsValid and yields null from ToBuffer.
 */
#region Using

using System;
using System.Diagnostics.CodeAnalysis;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Param
{
    public class UnitParameterShort : BaseUnitParameter
    {
            /// <summary>
            /// Byte length is passed to the base constructor and to ToLittleEndian when decoding.
            /// </summary>
            public static readonly short SIZE = 2;

            public UnitParameterShort(
            string paramName,
            int startAddress,
            bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege,
            short minValue = short.MinValue,
            short maxValue = short.MaxValue,
            bool isInternal = false,
            bool isDBPersistence = true,
            bool autoHealingEnabled = false)
            : base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
        {
        }

        public override ParameterType ParamType
        {
            get { return ParameterType.Signed16bitInteger; }
        }

        public override bool IsValid(object value)
        {
            bool valid = false;

            if (null == value)
                valid = false;
            else if (value is byte[])
            {
                // Big-endian, as ToBuffer writes it.
                int val = BitConverter.ToInt16(ToLittleEndian((byte[])value, SIZE), 0);
                valid = val >= MinValue && val <= MaxValue;
            }
            else if (value is short)
            {
                var val = (short)value;
                valid = val >= MinValue && val <= MaxValue;
            }
            else
            {
                short result;
                // Other types are checked through their text. An int 300 parses and is
                // range-checked, but 40000 fails TryParse, so valid stays false.
                if (short.TryParse(value.ToString(), out result))
                    valid = result >= MinValue && result <= MaxValue;
            }

            return valid;
        }

        public override byte[] ToBuffer(object oValue)
        {
            if (null == oValue)
                return null;
            else if (oValue is byte[])
                return (byte[])oValue;
            else if (oValue is short)
            {
                // With 0x1234, GetBytes yields {0x34, 0x12} on a little-endian machine, and the
                // reverse makes it {0x12, 0x34}.
                byte[] buffer = BitConverter.GetBytes((short)oValue);
                Array.Reverse(buffer);
                return buffer;
            }
            else
            {
                // Convert.ToInt16 accepts numeric types and numeric strings. It rounds a double
                // and throws OverflowException outside the short range. MinValue and MaxValue are
                // not checked here.
                short tmp = Convert.ToInt16(oValue);
                byte[] buffer = BitConverter.GetBytes(tmp);
                Array.Reverse(buffer);
                return buffer;
            }
        }
    }
}
