using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Message.Param
{
	/// <summary>
	/// Int type unit parameter.
	/// </summary>
	public class UnitParameterInt : BaseUnitParameter
	{
		/// <summary>
		/// The SIZE
		/// </summary>
		public static readonly short SIZE = 4;

		/// <summary>
		/// Creates a new instance of the <see cref="UnitParameterInt"/> class for the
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
		public UnitParameterInt(string paramName, int startAddress, bool isWritable = false, ParameterSecurityLevel securityLevel = ParameterSecurityLevel.Viewer,
			int minValue = int.MinValue, int maxValue = int.MaxValue, bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
				: base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
		{
		}

		/// <summary>
		/// Gets the type of the parameter.
		/// </summary>
		/// <value>The type of the parameter.</value>
		public override ParameterType ParamType
		{
			get { return ParameterType.Int32; }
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
				if (value is byte[])
				{
					// Big-endian, as ToBuffer writes it; fewer than four bytes throws.
					var sValue = BitConverter.ToInt32(ToLittleEndian((byte[])value, SIZE), 0);
					isValid = sValue >= MinValue && sValue <= MaxValue;
				}
				else if (value is int)
				{
					var sValue = (int)value;
					isValid = sValue >= MinValue && sValue <= MaxValue;
				}
				else
				{
					int svalue;
					// Other types are judged by their text form; text that does not parse is invalid.
					if (int.TryParse(value.ToString(), out svalue))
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
			else if (oValue is int)
			{
				// Reversing the BitConverter output sends the high byte first on little-endian
				// hosts: 0x0102ABCD becomes {0x01, 0x02, 0xAB, 0xCD}.
				buffer = BitConverter.GetBytes((int)oValue);
				Array.Reverse(buffer);
			}
			else
			{
				// Parsing the text throws on non-numeric input or values outside the int range.
				var intValue = int.Parse(oValue.ToString());
				buffer = BitConverter.GetBytes(intValue);
				Array.Reverse(buffer);
			}
			return buffer;
		}
	}
}
