using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Message.Param
{
	/// <summary>
	/// UInt type unit parameter.
	/// </summary>
	public class UnitParameterUInt : BaseUnitParameter
	{
		/// <summary>
		/// Four bytes on the wire, passed to the base as the parameter size.
		/// </summary>
		private const short SIZE = 4;

		/// <summary>
		/// Creates an internal instance of the <see cref="UnitParameterUInt"/> class for the
		/// supplied values.
		/// </summary>
		/// <param name="paramName">Name of the param.</param>
		/// <param name="startAddress">The start address.</param>
		/// <param name="isWritable">if set to <c>true</c> [is writable].</param>
		/// <param name="securityLevel">The security level.</param>
		/// <param name="minValue">The min value.</param>
		/// <param name="maxValue">The max value.</param>
		/// <param name="isDBPersistence">if set to <c>true</c> [is DB persistence].</param>
		/// <returns></returns>
		public static UnitParameterUInt CreateInternal(string paramName, int startAddress, bool isWritable = false, ParameterSecurityLevel securityLevel = ParameterSecurityLevel.Viewer,
			uint minValue = uint.MinValue, uint maxValue = uint.MaxValue, bool isDBPersistence = false)
		{
			// The true argument marks the parameter internal. DB persistence defaults to false
			// here, unlike the constructor.
			return new UnitParameterUInt(paramName, startAddress, isWritable, securityLevel, minValue, maxValue, true, isDBPersistence);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UnitParameterUInt"/> class for the
		/// supplied values.
		/// </summary>
		/// <param name="paramName">Name of the param.</param>
		/// <param name="startAddress">The start address.</param>
		/// <param name="isWritable">if set to <c>true</c> [is writable].</param>
		/// <param name="securityLevel">The security level.</param>
		/// <param name="minValue">The min value.</param>
		/// <param name="maxValue">The max value.</param>
		/// <param name="isInternal">if set to <c>true</c> [is internal].</param>
		/// <param name="isDBPersistence">if set to <c>true</c> [is DB persistence].</param>
		/// <param name="autoHealingEnabled">if set to <c>true</c> [auto healing enabled].</param>
		public UnitParameterUInt(string paramName, int startAddress, bool isWritable = false, ParameterSecurityLevel securityLevel = ParameterSecurityLevel.Viewer,
			uint minValue = uint.MinValue, uint maxValue = uint.MaxValue, bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
			: base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
		{
		}

		/// <summary>
		/// Gets the type of the parameter.
		/// </summary>
		/// <value>The type of the parameter.</value>
		public override ParameterType ParamType
		{
			get { return ParameterType.UInt; }
		}

		/// <summary>
		/// True if the value is a valid value for this parameter instance.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public override bool IsValid(object value)
		{
			// Stays false for null and for values that neither match the type nor parse.
			var isValid = false;
			if (value != null)
			{
				if (value is byte[]) // if in byte[] format we will check the MinValue and MaxValue.
				{
					// Big-endian, as ToBuffer writes it; fewer than four bytes throws.
					var sValue = BitConverter.ToUInt32(ToLittleEndian((byte[])value, SIZE), 0);
					isValid = sValue >= MinValue && sValue <= MaxValue;
				}
				else if (value is uint)
				{
					var sValue = (uint)value;
					isValid = sValue >= MinValue && sValue <= MaxValue;
				}
				else
				{
					uint svalue;
					// Other types are judged by their text form, so negative numbers fail to parse
					// and are invalid.
					if (uint.TryParse(value.ToString(), out svalue))
					{
						isValid = svalue >= MinValue && svalue <= MaxValue;
					}
				}
			}
			return isValid;
		}

		/// <summary>
		/// Converts the value of an object to a buffer.
		/// </summary>
		/// <param name="oValue">The o value.</param>
		/// <returns></returns>
		public override byte[] ToBuffer(object oValue)
		{
			byte[] buffer;
			// Null gives a null buffer, not an exception.
			if (oValue == null)
			{
				buffer = null;
			}
			else if (oValue is byte[])
			{ // Its already in a byty format, rp 
				// A byte array is passed through unchanged, with no length check.
				buffer = (byte[])oValue;
			}
			else if (oValue is uint)
			{
				// Reversing the BitConverter output puts the most significant byte first on
				// little-endian hosts: 0x01020304 becomes {0x01, 0x02, 0x03, 0x04}.
				buffer = BitConverter.GetBytes((uint)oValue);
				Array.Reverse(buffer);
			}
			else
			{
				// Parsing the text throws on non-numeric, negative or larger-than-uint input.
				var uintValue = uint.Parse(oValue.ToString());
				buffer = BitConverter.GetBytes(uintValue);
				Array.Reverse(buffer);
			}
			return buffer;
		}
	}
}
