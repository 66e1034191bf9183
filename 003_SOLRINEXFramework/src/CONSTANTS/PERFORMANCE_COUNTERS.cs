/*
 * Holds two fixed instance-name strings, "_Total" and "_Main", for performance counters.
 */
namespace SOLRINEX.Framework.CONSTANTS
{
    public static class PERFORMANCE_COUNTERS
    {
        public const string TOTAL_NAME = "_Total";
        public const string MAIN_NAME = "_Main";
    }
}
