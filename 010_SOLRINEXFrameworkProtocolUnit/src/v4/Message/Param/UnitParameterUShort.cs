/*
 * Defines a two-byte unsigned parameter that checks candidate values against its MinValue and
 * MaxValue range and turns them into the big-endian bytes the unit expects. IsValid and ToBuffer
 * accept the same three input shapes: a raw byte array, a ushort, or anything whose ToString
 * parses as a ushort.
 */
using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Param
{
    public class UnitParameterUShort : BaseUnitParameter
    {
        public static readonly short SIZE = 2;

        public UnitParameterUShort(string paramName, int startAddress,
            bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.PASSWORD_LEVEL_2,
            UInt16 minValue = 0x0000,
            UInt16 maxValue = 0xFFFF,
            bool isInternal = false,
            bool isDBPersistence = true,
            bool autoHealingEnabled = false)
            :
            base(paramName, startAddress,
            isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE,
            minValue, maxValue, securityLevel)
        {
        }

        public override ParameterType ParamType
        {
            get { return ParameterType.UNSIGNED_SHORT; }
        }

        public override bool IsValid(object value)
        {
            if (value == null)
            {
                return false;
            }

            bool isValid = false;
            if (value is byte[])
            {
                // Big-endian, as ToBuffer sends it.
                var ushortVal = BitConverter.ToUInt16(ToLittleEndian((byte[]) value, SIZE), 0);
                isValid = (ushortVal >= MinValue) && (ushortVal <= MaxValue);
            }
            else if (value is UInt16)
            {
                var ushortVal = (ushort) value;
                isValid = (ushortVal >= MinValue) && (ushortVal <= MaxValue);
            }
            else
            {
                ushort ushortVal;
                // Other types, such as an int, are judged by their text: the int 5 passes as "5",
                // while 70000 or -1 fail to parse and are reported invalid rather than clamped.
                if (ushort.TryParse(value.ToString(), out ushortVal))
                {
                    isValid = (ushortVal >= MinValue) && (ushortVal <= MaxValue);
                }
            }

            return isValid;
        }

        public override byte[] ToBuffer(object oValue)
        {
            if (oValue == null)
            {
                return null;
            }

            byte[] toRet;

            // Byte arrays are returned unchanged, so the caller must already supply them in
            // big-endian order; ToBuffer itself does no range check.
            if (oValue is byte[])
            {
                toRet = (byte[]) oValue;
            }
            else if (oValue is ushort)
            {
                // On a little-endian host, GetBytes(0x1234) yields {0x34, 0x12}, and the reverse
                // below makes it {0x12, 0x34}.
                var parBytes = BitConverter.GetBytes((ushort) oValue);
                // we need to revert in order to send it as Motorolla is saves Big Endian:
                Array.Reverse(parBytes);
                toRet = parBytes;
            }
            else
            {
                // ushort.Parse throws on text that is not a whole number in 0..65535, so callers
                // should run IsValid first.
                var ushortVal = ushort.Parse(oValue.ToString());
                var parBytes = BitConverter.GetBytes(ushortVal);
                // we need to revert in order to send it as Motorolla is saves Big Endian:
                Array.Reverse(parBytes);
                toRet = parBytes;
            }

            return toRet;
        }
    }
}
