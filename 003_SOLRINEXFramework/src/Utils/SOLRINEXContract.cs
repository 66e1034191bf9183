/*
 * Guard helpers that return silently when the condition holds and otherwise throw a plain
 * Exception, with a fixed message or the caller's own. Requires checks inputs and is public;
 * Ensures checks results and is internal to the assembly.
 */
using System;

namespace SOLRINEX.Framework.Utils
{
    public class SOLRINEXContract
    {
        public static void Requires(bool condition)
        {
            if (condition)
            {
                return;
            }

            throw new Exception("Failed to apply the given condition !!!");
        }

        public static void Requires(bool condition, string errorMessage)
        {
            if (condition)
            {
                return;
            }

            throw new Exception(errorMessage);
        }

        internal static void Ensures(bool condition)
        {
            if (condition)
            {
                return;
            }

            throw new Exception("Failed to apply the given condition !!!");
        }
    }
}
