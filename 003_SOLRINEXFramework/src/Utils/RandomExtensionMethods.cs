/*
 * Extension methods on System.Random that add other integer widths and 64-bit ranges. Narrow types
 * come from Next with MaxValue + 1 as the exclusive upper bound. 64-bit values are built from
 * eight random bytes via NextBytes and BitConverter, and the ranged overloads reduce those with a
 * modulo. Inputs and results are checked through SOLRINEXContract.
 */
using System;

namespace SOLRINEX.Framework.Utils
{
    /// <summary>
    /// Extension methods for randomization support.
    /// </summary>
    public static class RandomExtensionMethods
    {
        public static byte[] NextBytes(this Random random, int byteCount)
        {
            SOLRINEXContract.Requires(random != null);
            SOLRINEXContract.Requires(byteCount > 0);

            var bytes = new byte[byteCount];
            random.NextBytes(bytes);

            SOLRINEXContract.Ensures(bytes != null);
            SOLRINEXContract.Ensures(bytes.Length == byteCount);

            return bytes;
        }

        public static byte NextByte(this Random random)
        {
            SOLRINEXContract.Requires(random != null);

            // byte.MaxValue + 1 is 256, the exclusive bound of Next, so every value from 0 to 255
            // can come out.
            return (byte)random.Next(byte.MinValue, byte.MaxValue + 1);
        }

        public static sbyte NextSByte(this Random random)
        {
            SOLRINEXContract.Requires(random != null);

            return (sbyte)random.Next(sbyte.MinValue, sbyte.MaxValue + 1);
        }

        public static short NextInt16(this Random random)
        {
            SOLRINEXContract.Requires(random != null);

            return (short)random.Next(short.MinValue, short.MaxValue + 1);
        }

        public static ushort NextUInt16(this Random random)
        {
            SOLRINEXContract.Requires(random != null);

            return (ushort)random.Next(ushort.MinValue, ushort.MaxValue + 1);
        }

        public static long NextInt64(this Random random)
        {
            SOLRINEXContract.Requires(random != null);

            // Eight random bytes are read in the machine's byte order, so negative values come out
            // as well as positive ones.
            return BitConverter.ToInt64(random.NextBytes(sizeof(long)), 0);
        }

        public static ulong NextUInt64(this Random random)
        {
            SOLRINEXContract.Requires(random != null);

            return BitConverter.ToUInt64(random.NextBytes(sizeof(ulong)), 0);
        }

        public static long NextInt64(this Random random, long minValue, long maxValue)
        {
            SOLRINEXContract.Requires(random != null);
            SOLRINEXContract.Requires(minValue <= maxValue);

            // The span is taken in decimal so maxValue - minValue cannot overflow long. For
            // example, min -10 and max 10 give a span of 20 and a result from -10 to 9, so
            // maxValue itself is never returned.
            long value = (long) (minValue + (random.NextUInt64() % ((decimal) maxValue - minValue)));

            SOLRINEXContract.Ensures((value >= minValue) && (value < maxValue));

            return value;
        }

        public static ulong NextUInt64(this Random random, ulong minValue, ulong maxValue)
        {
            SOLRINEXContract.Requires(random != null);
            SOLRINEXContract.Requires(minValue <= maxValue);

            // The subtraction cannot wrap, since minValue <= maxValue was required above.
            ulong value = minValue + random.NextUInt64() % ((maxValue - minValue));

            SOLRINEXContract.Ensures((value >= minValue) && (value < maxValue));

            return value;
        }

        /// <summary>
        /// Flips a coin, aka returns a 50% probability of either true or false.
        /// </summary>
        public static bool CoinFlip(this Random random, double chanceForTrue = 0.5)
        {
            // NextDouble is below 1, so a chance of 1 or more always gives true.
            return random.NextDouble() <= chanceForTrue;
        }
    }
}
