using JetBrains.Annotations;

namespace SOLRINEX.Framework.Utils
{
    /// <summary>
    /// Helper methods for parsing primitive data types from strings.
    /// </summary>
    [PublicAPI]
    public static class Parse
    {
        /// <summary>
        /// Parses a <see cref="string"/> as <see cref="int"/> while returning null for a null string.
        /// </summary>
        /// <param name="s">The string to parse.</param>
        /// <returns>A <see cref="int"/> or null if the string is null. </returns>
        public static int? NullableInt32(string s)
        {
            // Only null gives null; an empty or non-numeric string still throws from int.Parse.
            if (s == null)
            {
                return null;
            }

            return int.Parse(s);
        }
    }
}
