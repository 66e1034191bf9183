using System;
using System.Text.RegularExpressions;

namespace SOLRINEX.Framework.Utils
{
	/// <summary>
	/// Regular Expression utility class.
	/// </summary>
	public static class RegEx
	{
		public const string PATTERN_NO_VALID_HEX_CHAR = @"[^0-9a-fA-F]";
		/// <summary>
		/// Constants, so they can be used where a compile-time value is required.
		/// </summary>
		public const string PATTERN_NO_VALID_MSMQ_PATH_CHAR = @"[""\\\n\r;+,$]";	/*NOTE - WebServices-- constants have to be compile time known */

		/// <summary>
		/// Validates if a String is a valid Hexadecimal (Base 16).
		/// </summary>
		/// <param name="sHex">String to validate</param>
		public static bool IsHexStringValid(String sHex)
		{
			bool bResult = false;
			// A null or empty string is reported as not valid hex.
			if (!String.IsNullOrEmpty(sHex))
				bResult = !Regex.IsMatch(sHex, PATTERN_NO_VALID_HEX_CHAR);
			return bResult;
		}


		public static string Replace(string sIn, string sPattern, string sReplace)
		{
			// If the input or pattern is null or empty, or the replacement is null, the result is an empty string, not the input.
			if (String.IsNullOrEmpty(sIn) || String.IsNullOrEmpty(sPattern) || sReplace == null)
				return String.Empty;
			string sResult = Regex.Replace(sIn, sPattern, sReplace);
			return sResult;
		}
	}
}
