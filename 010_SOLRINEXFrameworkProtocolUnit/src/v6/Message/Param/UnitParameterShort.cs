using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Message.Param
{
	/// <summary>
	/// Short type unit parameter.
	/// </summary>
	public class UnitParameterShort : BaseUnitParameter
	{
		/// <summary>
		/// The SIZE
		/// </summary>
		public static readonly short SIZE = 2;

		/// <summary>
		/// Creates a new instance of the <see cref="UnitParameterShort"/> class for the
		/// supplied values.
		/// </summary>
		/// <param name="paramName">Name of the param.</param>
		/// <param name="startAddress">The start address.</param>
		/// <param name="isWritable">true if this instance is writable, otherwise false.</param>
		/// <param name="securityLevel">The security level.</param>
		/// <param name="minValue">The min value.</param>
		/// <param name="maxValue">The max value.</param>
		/// <param name="isInternal">if set to <c>true</c> [is internal].</param>
		/// <param name="isDBPersistence">if set to <c>true</c> [is DB persistence].</param>
		/// <param name="autoHealingEnabled">if set to <c>true</c> [auto healing enabled].</param>
		public UnitParameterShort(string paramName, int startAddress, bool isWritable = false, ParameterSecurityLevel securityLevel = ParameterSecurityLevel.Viewer,
			short minValue = short.MinValue, short maxValue = short.MaxValue, bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
				: base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
		{
		}

		/// <summary>
		/// Gets the type of the parameter.
		/// </summary>
		/// <value>The type of the parameter.</value>
		public override ParameterType ParamType
		{
			get { return ParameterType.Short; }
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
					// Big-endian, as ToBuffer writes it; fewer than two bytes throws.
					var sValue = BitConverter.ToInt16(ToLittleEndian((byte[])value, SIZE), 0);
					isValid = sValue >= MinValue && sValue <= MaxValue;
				}
				else if (value is short)
				{
					var sValue = (short)(value);
					isValid = sValue >= MinValue && sValue <= MaxValue;
				}
				else
				{
					short svalue;
					// Other types are judged by their text form; "40000" is out of range for short
					// and is invalid.
					if (short.TryParse(value.ToString(), out svalue))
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
			else if (oValue is short)
			{
				// BitConverter gives machine order (least significant byte first on little-endian
				// hosts). Reversing it there sends the most significant byte first: 0x1234 becomes
				// {0x12, 0x34}.
				buffer = BitConverter.GetBytes((short)oValue);
				Array.Reverse(buffer);
			}
			else
			{
				// Parsing the text throws on non-numeric input or values outside -32768..32767.
				var shortValue = short.Parse(oValue.ToString());
				buffer = BitConverter.GetBytes(shortValue);
				Array.Reverse(buffer);
			}
			return buffer;
		}
	}
}
