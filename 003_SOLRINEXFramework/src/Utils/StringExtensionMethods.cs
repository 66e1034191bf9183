using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using JetBrains.Annotations;

namespace SOLRINEX.Framework.Utils
{
    /// <summary>
    /// Useful dev extension methods for working with strings
    /// </summary>
    [PublicAPI]
    public static class StringExtensionMethods
    {
        public static string SubstringExact(this string str, int startIndex, int endIndex)
        {
            SOLRINEXContract.Requires(str != null);
            // Both indexes are inclusive, so an empty string always fails this check.
            SOLRINEXContract.Requires((startIndex >= 0) && (startIndex < str.Length));
            SOLRINEXContract.Requires((endIndex >= 0) && (endIndex < str.Length));
            SOLRINEXContract.Requires(endIndex >= startIndex);

            // Inclusive end: startIndex 2 and endIndex 4 give three characters.
            string result = str.Substring(startIndex, endIndex - startIndex + 1);

            SOLRINEXContract.Ensures(!string.IsNullOrEmpty(result));

            return result;
        }

        /// <summary>
        /// This method will truncate the string to be of a specific length if it is longer,
        /// keeping its beginning.
        /// </summary>
        public static string Truncate(this string str, int maxLength)
        {
            SOLRINEXContract.Requires(maxLength > 0);

            // Null and empty strings come back as they are; only maxLength is checked first.
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            // Cuts by UTF-16 char, so a surrogate pair at the cut can be split.
            string trimmedString = str.Substring(0, Math.Min(str.Length, maxLength));

            SOLRINEXContract.Ensures((trimmedString == null) || (trimmedString.Length <= maxLength));

            return trimmedString;
        }

        /// <summary>
        /// This method converts a camel cased string to spaces as a seperator
        /// </summary>
        public static string SpaceCamelCasing(this string str)
        {
            SOLRINEXContract.Requires(str != null);

            string returnString = string.Join(" ", str.SeperateCamelCasing());

            SOLRINEXContract.Ensures(returnString != null);

            return returnString;
        }

        /// <summary>
        /// This method breaks a camel cased string to it's components
        /// </summary>
        public static string[] SeperateCamelCasing(this string str)
        {
            SOLRINEXContract.Requires(str != null);

            // Acronyms stay together before a capitalized word: "XMLParser2" gives "XML",
            // "Parser", "2". Whitespace is dropped and lowercase letters at the start are skipped.
            string[] returnStrings = Regex.Matches(str, @"[A-Z][A-Z]+(?=[A-Z][a-z]*|\d+|$)|[A-Z][a-z]*|\d+|[^A-Za-z0-9\s]+")
                                          .OfType<Match>()
                                          .Select(m => m.Value)
                                          .ToArray();

            SOLRINEXContract.Ensures(returnStrings != null);

            return returnStrings;
        }
    }
}
