using System;
using System.Globalization;
using System.Text;

namespace SOLRINEX.Framework.Utils
{
	public static class Transform
	{
		/// <summary>
		/// Converts a hex string to a byte[].
		/// </summary>
		/// <remarks>
		/// NOTE: This method does not enforce an even number of characters in the string. "FFF" is converted to 1 byte.
		/// </remarks>
		public static Byte[] HexToBuffer(string sHex )
		{
			// An empty or null string fails this check, so the empty branch below is never
			// reached.
			if (!RegEx.IsHexStringValid(sHex))
				throw new ArgumentOutOfRangeException("sHex", "String contains invalid hex characters");

			Byte[] Buffer = new Byte[0];
			if (!String.IsNullOrEmpty(sHex))
			{
				// An odd last character is dropped, e.g. "FFF" -> { 0xFF }.
				Buffer = new Byte[sHex.Length / 2];
				for (int i = 0; i < Buffer.Length; i++ )
				{
					int value = Convert.ToInt32(sHex.Substring(i * 2, 2), 16);
					Buffer[i] = (Byte) value;
				}
			}
			return Buffer;
		}

		/// <summary>
		/// Converts a byte[] to a hex string.
		/// </summary>
		/// <example>{0xFF, 0xF0} to "FFF0".</example>
		public static string BufferToHex(Byte[] Buffer, Int32 Index, Int32 Count)
		{
			if (Buffer == null)
				throw new ArgumentNullException("Buffer");
			if (Index < 0 || Index >= Buffer.Length)
				throw new ArgumentOutOfRangeException("Index");
			// A zero count throws, so an empty buffer cannot be converted.
			if (Count <= 0 || Count > Buffer.Length)
				throw new ArgumentOutOfRangeException("Count");
			if (Index + Count > Buffer.Length)
				throw new ArgumentOutOfRangeException("Buffer");

			StringBuilder sb = new StringBuilder(Count * 2);
			for (int j = Index + Count, i = Index; i < j; i++)
				sb.Append(Buffer[i].ToString("X2"));
			// Hex digits never include spaces, so the trim changes nothing.
			string sHex = sb.ToString().TrimEnd();
			return sHex;
		}

		public static string BufferToHex(Byte[] Buffer)
		{
			if (Buffer == null)
				throw new ArgumentNullException("Buffer");
			string sHex = BufferToHex(Buffer, 0 , Buffer.Length);
			return sHex;
		}

		/// <summary>
		/// Converts a byte[] to a Int64 assuming its an Int16, Int32, or Int64.
		/// </summary>
		public static Int64 BufferToNumber(Byte[] Buffer, Int32 Index, Int32 Size)
		{
			if (Buffer == null)
				throw new ArgumentNullException("Buffer");
			if(Index < 0 || Index >= Buffer.Length)
				throw new ArgumentOutOfRangeException("Index");
			if (Size != 1 && Size != 2 && Size != 4 && Size != 8)
				throw new ArgumentOutOfRangeException("Size", "Valid values: 1, 2, 4 or 8 bytes.");
			if (Index + Size > Buffer.Length)
				throw new ArgumentOutOfRangeException("Buffer");

			// Every size that passes the checks is handled below, so this start value is always
			// overwritten.
			Int64 n64Num = Int64.MinValue;
			switch (Size)
			{
				// A single byte is read unsigned; the longer sizes are read as signed values in
				// machine byte order.
				case 1: n64Num = Buffer[Index]; break;
				case 2: n64Num = BitConverter.ToInt16(Buffer, Index); break;
				case 4: n64Num = BitConverter.ToInt32(Buffer, Index); break;
				case 8: n64Num = BitConverter.ToInt64(Buffer, Index); break;
			}
			return n64Num;
		}

		public static Int64 BufferToNumber(Byte[] Buffer)
		{
			if (Buffer == null)
				throw new ArgumentNullException("Buffer");
			// Only buffers of exactly 1, 2, 4 or 8 bytes are accepted.
			Int64 n64Num = BufferToNumber(Buffer, 0, Buffer.Length);
			return n64Num;
		}


		/// <summary>
		/// Converts DateTime to a GMT string representation.
		/// </summary>
		public static string DateTimeToGMTString(DateTime dt)
		{
			return DateTimeToGMT(dt).ToString("o", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converts a DateTime to GMT time.
		/// </summary>
		public static DateTime DateTimeToGMT(DateTime dt)
		{
			// An Unspecified kind is treated as local time when converting.
			return dt.ToUniversalTime();
		}

		/// <summary>
		/// Converts a DateTime to an ISO 8601 string.
		/// </summary>
		public static string DateTimeToString(DateTime dt)
		{
			return dt.ToString("o", CultureInfo.InvariantCulture); 
		}

		/// <summary>
		/// Convertes a ISO 8601 string to a DateTime.
		/// </summary>
		public static DateTime StringToDateTime(String sDateTime)
		{
			// Needs the round-trip "o" format exactly; anything else throws FormatException.
			DateTime dt = DateTime.ParseExact(sDateTime, "o", CultureInfo.InvariantCulture);
			return DateTimeToGMT(dt);
		}
	}
}
