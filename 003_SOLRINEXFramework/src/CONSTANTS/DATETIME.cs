/*
 * Groups shared date-time format strings and timeout constants in milliseconds and seconds.
 * Timeout math should pick units from MSEC or SEC consistently, since the two classes use
 * different scales.
 */
namespace SOLRINEX.Framework.CONSTANTS
{
    public static class DATETIME
    {
        public static class FORMAT
        {
            public const string YYYYMMDD_HHMMSS = "yyyy.MM.dd HH:mm:ss";
            /// <summary>
            /// The "ff" part adds hundredths of a second, e.g. 2024.01.05 13:07:09.42.
            /// </summary>
            public const string YYYYMMDD_HHMMSSFF = "yyyy.MM.dd HH:mm:ss.ff";
            public const string HHMMSS = "HH:mm:ss";
            /// <summary>
            /// "o" is the .NET round-trip format, which keeps the full fractional seconds and
            /// offset.
            /// </summary>
            public const string ISO8601 = "o";
        }

        public static class TIMEOUT
        {
            /// <summary>
            /// int.MinValue lies below any real duration, so it cannot be mistaken for a timeout.
            /// </summary>
            public const int FLAG_NONE= int.MinValue;

            public static class MSEC
            {
                public const int MILLISECOND = 1;
                public const int SECOND = 1000;
                public const int SECOND_TENTH = 100;
                public const int SECOND_HUNDREDTH = 10;
                public const int MINUTE = 60000;
                public const int HOUR = 3600000;
                /// <summary>
                /// In int, 24 * DAY is 2,073,600,000 and fits, but 25 * DAY overflows.
                /// </summary>
                public const int DAY = 86400000;
            }

            public static class SEC
            {
                public const int SECOND = 1;
                public const int MINUTE = 60;
                public const int HOUR = 3600;
                public const int DAY = 86400;
            }
        }
    }
}
