/*
 * Describes a unit parameter holding a 64-bit signed number. It checks candidate values against a
 * min/max range and turns them into an 8-byte buffer whose byte order is reversed from
 * BitConverter's host order. Values may arrive as raw bytes, as Int64, or as anything whose
 * ToString parses as a long.
 */
using System;
using System.Linq;

using SOLRINEX.Framework.Protocol.Unit.Message.Param;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Param
{
    public class UnitParameterLong : BaseUnitParameter
    {
        private const Int16 SIZE = sizeof(Int64);

        /// <summary>
        /// The UInt32 bounds widen implicitly to Int64, so an internal parameter defaults to the
        /// range 0 to 4294967295, while the public constructor defaults to the full Int64 range.
        /// </summary>
        public static UnitParameterLong CreateInternal(string paramName, int startAddress, bool isWritable = false,
                        ParameterSecurityLevel securityLevel = ParameterSecurityLevel.Level_50, UInt32 minValue = UInt32.MinValue, UInt32 maxValue = UInt32.MaxValue, bool isDBPersistence = false)
        {
            return new UnitParameterLong(paramName, startAddress, isWritable, securityLevel, minValue, maxValue, true, isDBPersistence);
        }

        public UnitParameterLong(string paramName, int startAddress, bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.Level_50, Int64 minValue = Int64.MinValue, Int64 maxValue = Int64.MaxValue, bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
            : base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
        {
        }

        public override ParameterType ParamType { get { return ParameterType.LongNumber; } }

        public override bool IsValid(Object value)
        {
            if (value == null)
                return false;

            Int64 longValue;
            if (value is byte[])
            {
                // Raw bytes go through the base ToLittleEndian with SIZE before
                // BitConverter.ToInt64 reads them from offset 0.
                longValue = BitConverter.ToInt64(ToLittleEndian((byte[])value, SIZE), 0);
                return longValue >= MinValue && longValue <= MaxValue;
            }
            if (value is Int64)
            {
                longValue = (Int64)value;
                return longValue >= MinValue && longValue <= MaxValue;
            }
            // TryParse makes text that is not a number, or that overflows a long, return false
            // instead of throwing.
            return long.TryParse(value.ToString(), out longValue) && longValue >= MinValue && longValue <= MaxValue;
        }

        public override byte[] ToBuffer(Object oValue)
        {
            if (oValue == null)
                return null;

            if (oValue is byte[])
                return (byte[])oValue;

            // Reversing BitConverter's output puts the most significant byte first on a
            // little-endian host; for example, 1 becomes 00 00 00 00 00 00 00 01.
            if (oValue is Int64)
                return Enumerable.Reverse(BitConverter.GetBytes((Int64)oValue)).ToArray();

            // Unlike IsValid, Int64.Parse throws on text that is not a number or that overflows a
            // long.
            return (Enumerable.Reverse(BitConverter.GetBytes(Int64.Parse(oValue.ToString()))).ToArray());
        }
    }
}
