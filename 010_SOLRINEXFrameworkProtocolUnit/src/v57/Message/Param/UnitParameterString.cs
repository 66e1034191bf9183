using System;
using System.Collections.Generic;
using System.Linq;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Param
{
	/// <summary>
	/// String unit parameter.
	/// </summary>
	public class UnitParameterString : BaseUnitParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UnitParameterString"/> class for the
		/// supplied values.
		/// </summary>
		/// <param name="paramName">Name of the param.</param>
		/// <param name="startAddress">The start address.</param>
		/// <param name="byteCount">The byte count.</param>
		/// <param name="isWritable">if set to <c>true</c> [is writable].</param>
		/// <param name="securityLevel">The security level.</param>
		/// <param name="isInternal">if set to <c>true</c> [is internal].</param>
		/// <param name="isDBPersistence">if set to <c>true</c> [is DB persistence].</param>
		/// <param name="autoHealingEnabled">if set to <c>true</c> [auto healing enabled].</param>
		public UnitParameterString(string paramName, int startAddress, short byteCount, bool isWritable = false,
			ParameterSecurityLevel securityLevel = ParameterSecurityLevel.Viewer, bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
			: base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, byteCount, 0, 0, securityLevel)
		{
		}

		/// <summary>
		/// Create an internal string unit parameter.
		/// </summary>
		/// <param name="paramName"></param>
		/// <param name="startAddress"></param>
		/// <param name="byteCount"></param>
		/// <param name="isWritable"></param>
		/// <param name="securityLevel"></param>
		/// <param name="isDBPersistence"></param>
		/// <returns></returns>
		public static UnitParameterString CreateInternal(string paramName, int startAddress, short byteCount, bool isWritable = false,
			ParameterSecurityLevel securityLevel = ParameterSecurityLevel.Viewer, bool isDBPersistence = false)
		{
			// The true argument marks the parameter internal. Auto healing keeps its default of
			// false.
			return new UnitParameterString(paramName, startAddress, byteCount, isWritable, securityLevel, true, isDBPersistence);
		}

		/// <summary>
		/// Gets the type of the parameter.
		/// </summary>
		/// <value>The type of the parameter.</value>
		public override ParameterType ParamType
		{
			get { return ParameterType.String; }
		}

		/// <summary>
		/// Returns the number of bytes actually used in the specified value.
		/// </summary>
		/// <param name="oValue"></param>
		/// <returns></returns>
		public override short ActualByteCount(object oValue)
		{
			// A string always occupies its full fixed size, whatever the value's length.
			return MaxByteCount;
		}

		/// <summary>
		/// True if the value is a valid value for this parameter instance.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public override bool IsValid(object value)
		{
			var svalue = value as string;
			// Counts characters, not encoded bytes, against the fixed size.
			if (svalue != null && svalue.Length <= MaxByteCount)
			{
				return true;
			}
			var bvalue = value as byte[];
			// Decodes as ASCII before measuring. Each byte becomes one character, so this compares
			// the array length.
			if (bvalue != null && System.Text.Encoding.ASCII.GetString(bvalue).Length <= MaxByteCount)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Converts the value of an object to a buffer.
		/// </summary>
		/// <param name="oValue">The o value.</param>
		/// <returns></returns>
		public override byte[] ToBuffer(object oValue)
		{
			// Null is returned as null, before any padding.
			if (oValue == null)
			{
				return null;
			}

			byte[] buffer;
			if (oValue is string)
			{
				// Characters outside ASCII are encoded as '?', one byte each.
				buffer = System.Text.Encoding.ASCII.GetBytes((string)oValue);
			}
			else if (oValue is byte[])
			{
				buffer = (byte[])oValue;
			}
			else
			{
				// Only strings and byte arrays can be converted; anything else throws instead of
				// returning null.
				throw new SOLRINEXProtocolException(String.Format(
					"Invalid value for a string unit parameter. Expecting System.String or System.Byte[] but got {0} instead (oValue={1}).",
					oValue.GetType().FullName, oValue));
			}

			// Now make sure the buffer is actually the expected length by padding with zeros.
			var finalBuffer = ((IEnumerable<byte>)buffer).Concat(new byte[MaxByteCount - buffer.Length]);
			// Zero bytes are appended up to MaxByteCount: "AB" with a size of 8 gives 'A','B' plus
			// six zeros. Input longer than MaxByteCount makes the padding length negative, and
			// that throws.
			return finalBuffer.ToArray();
		}
	}
}
