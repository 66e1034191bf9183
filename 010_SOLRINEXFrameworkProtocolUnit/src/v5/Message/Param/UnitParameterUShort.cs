/*
 * Describes a two-byte unsigned parameter with a big-endian wire form. IsValid decodes byte arrays
 * through ToLittleEndian, takes ushort values directly and parses other values from text before
 * the range check. ToBuffer reverses BitConverter output so that it matches that decoding.
 */
#region Using

using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Param
{
	public class UnitParameterUShort : BaseUnitParameter
	{
        /// <summary>
        /// Always constructs with isInternal true, and database persistence defaults to false.
        /// </summary>
        public static UnitParameterUShort CreateInternal(string paramName, int startAddress, bool isWritable = false, ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege, ushort minValue = ushort.MinValue, ushort maxValue = ushort.MaxValue, bool isInternal = true, bool isDBPersistence = false)
        {
            return new UnitParameterUShort(paramName, startAddress, isWritable, securityLevel, minValue, maxValue, true, isDBPersistence);
        }

		/// <summary>
		/// Passed to the base constructor as the parameter length and used as the decode width in
		/// IsValid.
		/// </summary>
		public static readonly short SIZE = 2;

        public UnitParameterUShort(
            string paramName,
            int startAddress,
            bool isWritable = false,
            ParameterSecurityLevel securityLevel = ParameterSecurityLevel.HighPrivilege,
            ushort minValue = ushort.MinValue,
            ushort maxValue = ushort.MaxValue,
            bool isInternal = false,
            bool isDBPersistence = true,
            bool autoHealingEnabled = false)
			: base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
		{
		}

	    public override ParameterType ParamType
	    {
	        get { return ParameterType.Unsigned16bitInteger; }
	    }

		public override bool IsValid(object value)
		{
			bool valid = false;

			if (null == value)
				valid = false;
			else if (value is byte[])
            {
                // Big-endian, the order ToBuffer produces.
                ushort val = BitConverter.ToUInt16(ToLittleEndian((byte[])value, SIZE), 0);
                valid = val >= MinValue && val <= MaxValue;
			}
			else if (value is ushort)
            {
				var val = (ushort)value;
				valid = val >= MinValue && val <= MaxValue;
			}
			else
			{
				ushort result;
				// Text out of ushort range, such as "70000" or "-1", fails TryParse and leaves
				// valid false.
				if (ushort.TryParse(value.ToString(), out result))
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
			else if (oValue is ushort)
			{
                // With 0xABCD, the reversed output is {0xAB, 0xCD}.
                byte[] buffer = BitConverter.GetBytes((ushort)oValue);
				Array.Reverse(buffer);
				return buffer;
			}
			else
			{
                // ushort.Parse throws on non-numeric or out-of-range text. The configured
                // MinValue..MaxValue is not checked here.
                ushort tmp = ushort.Parse(oValue.ToString());

                byte[] buffer = BitConverter.GetBytes(tmp);
				Array.Reverse(buffer);
				return buffer;
			}
		}
	}
}
