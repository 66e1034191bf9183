/*
 * Gives a clock that reads the wall time once at type initialization and then advances it only by
 * elapsed Stopwatch ticks. UtcNow adds the converted tick difference to that baseline; Now adds a
 * local offset, also captured once at startup; Today and FastDateTime.Now build on Now.
 */
namespace SOLRINEX.Framework.Utils.Time
{
    using System;
    using System.Diagnostics;
    
    public static class StableDateTime
    {
        // SEE: http://stackoverflow.com/questions/7625406/real-system-clock-made-stable-c-sharp

        static StableDateTime()
        {
            // Must be done here as code invoking utc is also initializing these.
            DateTime.UtcNow.ToString();
            Stopwatch.GetTimestamp();

            // Stopwatch ticks per 100-nanosecond TimeSpan tick; with a frequency of 3,000,000 the
            // ratio is 0.3.
            TimerTicksRatio = Stopwatch.Frequency / (1000.0 * 1000.0 * 10.0);
            // Read once, so later offset changes do not show up in Now.
            LocalUtcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            BaselineDateTimeUtc = DateTime.UtcNow;
            BaselineSystemTicks = Stopwatch.GetTimestamp();
        }

        public static DateTime UtcNow
        {
            get
            {
                return BaselineDateTimeUtc + TimeSpanFromTimerTicks(Stopwatch.GetTimestamp() - BaselineSystemTicks);
            }
        }

        public static DateTime Now
        {
            get
            {
                var utcNow = UtcNow + LocalUtcOffset;
                var now = DateTime.SpecifyKind(utcNow, DateTimeKind.Local);
                return now;
            }
        }

        public static DateTime Today
        {
            get { return Now.Date; }
        }

        private static readonly DateTime BaselineDateTimeUtc;
        private static readonly long BaselineSystemTicks;
        private static readonly double TimerTicksRatio;
        private static readonly TimeSpan LocalUtcOffset;
        
        private static TimeSpan TimeSpanFromTimerTicks(long timerTicks)
        {
            // The cast truncates: 1,000 timer ticks at ratio 0.3 give 3,333 TimeSpan ticks.
            return new TimeSpan((long)(timerTicks / TimerTicksRatio));
        }
    }

    /// <summary>
    /// The name other parts use for <see cref="StableDateTime"/>.
    /// </summary>
    public static class FastDateTime
    {
        public static DateTime Now
        {
            get { return StableDateTime.Now; }
        }
    }
}
