using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Message.Param
{
	/// <summary>
	/// Sbyte unit parameter type.
	/// </summary>
	public class UnitParameterSByte : BaseUnitParameter
	{
		/// <summary>
		/// One byte on the wire, passed to the base as the parameter size.
		/// </summary>
		private const short SIZE = 1;

		/// <summary>
		/// Creates a new instance of the <see cref="UnitParameterSByte"/> class for the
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
		public UnitParameterSByte(string paramName, int startAddress, bool isWritable = false, ParameterSecurityLevel securityLevel = ParameterSecurityLevel.Viewer,
			sbyte minValue = sbyte.MinValue, sbyte maxValue = sbyte.MaxValue, bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
			: base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, SIZE, minValue, maxValue, securityLevel)
		{
		}

		/// <summary>
		/// Gets the type of the parameter.
		/// </summary>
		/// <value>The type of the parameter.</value>
		public override ParameterType ParamType
		{
			get { return ParameterType.SByte; }
		}

		/// <summary>
		/// True if the value is a valid value for this parameter instance.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public override bool IsValid(object value)
		{
			// Stays false for null and for values that neither match the type nor parse, so those
			// are invalid.
			var isValid = false;
			if (value != null)
			{
				// Only the first byte is read, so an empty array throws instead of returning
				// false.
				if (value is byte[]) // if in byte[] format we will check the MinValue and MaxValue.
				{
					// The byte is reinterpreted as signed, so 0xFF is checked as -1 against the
					// range.
					var sValue = (sbyte)(((byte[])value)[0]);
					isValid = sValue >= MinValue && sValue <= MaxValue;
				}
				else if (value is sbyte)
				{
					var sValue = (sbyte)value;
					isValid = sValue >= MinValue && sValue <= MaxValue;
				}
				else
				{
					sbyte svalue;
					// Other types go through their text form: an int 5 passes, but "200" fails to
					// parse as sbyte and is invalid.
					if (sbyte.TryParse(value.ToString(), out svalue))
					{
						return svalue >= MinValue && svalue <= MaxValue;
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
			{ // Its already in a byte format, rp
				// A byte array is returned as given, with no length or range check.
				buffer = (byte[])oValue;
			}
			else
			{
				buffer = new byte[1];
				// Non-sbyte input is parsed from its text, so values outside -128..127 or
				// non-numeric text throw. A value of -1 becomes 0xFF.
				buffer[0] = (oValue is sbyte ? (byte)((sbyte)oValue) : (byte)sbyte.Parse(oValue.ToString()));
			}
			return buffer;
		}

	}
}
