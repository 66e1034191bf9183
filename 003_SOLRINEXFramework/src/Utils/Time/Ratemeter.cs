namespace SOLRINEX.Framework.Utils.Time
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Measure a periodic rate of items added to a container in the ratemeter.
    /// The ratemeter specifies a lookback window period, and a threhsold.
    /// If the number of items added to the ratemeter within the ratemeter's lookback window exceed the threshold, then the ratemeter's state is marked as overThreshold.
    /// Upon each remote method invocation, we add an item to the ratemeter, and, if necessary, set a delay before engaging the remote method.
    /// </summary>
    public class Ratemeter
    {
        private object SyncLock { get; set; }
        /// <summary>
        /// Timestamps come from the monotonic clock and are enqueued in order, so the oldest is
        /// always at the head. PruneOldSamples relies on that to stop at the first sample still in
        /// the window.
        /// </summary>
        private Queue<DateTime> Samples { get; set; }

        public event EventHandler ThresholdExceeded;

        public int RateThreshold { get; set; }
        public TimeSpan MeasuringWindow { get; private set; }
        /// <summary>
        /// Reading the count prunes expired samples first, so the value always reflects only the
        /// current window.
        /// </summary>
        public int CurrentRate
        {
            get
            {
                PruneOldSamples();
                return Samples.Count;
            }
        }
        /// <summary>
        /// At a rate equal to the threshold, neither IsUnderThreshold nor IsOverThreshold is true.
        /// </summary>
        public bool IsUnderThreshold
        {
            get { return CurrentRate < RateThreshold; }
        }
        public bool IsOverThreshold
        {
            get { return CurrentRate > RateThreshold; }
        }
        public bool ThresholdAlertWasEngaged { get; private set; }
        public TimeSpan TimeUntilUnderThreshold
        {
            get
            {    
                lock (SyncLock)
                {
                    var now = StableDateTime.UtcNow;
                    if (IsUnderThreshold)
                    {
                        return TimeSpan.Zero;
                    }

                    // This picks the sample whose expiry drops the count below the threshold. With
                    // threshold 3 and rate 5, it skips 2 and takes the third-oldest. Once it ages
                    // out, 2 samples remain.
                    var sample = Samples.Skip(CurrentRate - RateThreshold).First();
                    // Pruned samples are older than the window, so the remaining sample plus the
                    // window lies in the future.
                    var delta = sample + MeasuringWindow - now;

                    // ReSharper disable PossibleNullReferenceException
                    SOLRINEXContract.Ensures(delta >= TimeSpan.Zero);
                    SOLRINEXContract.Ensures(delta <= MeasuringWindow);
                    // ReSharper restore PossibleNullReferenceException

                    return delta;
                }
            }
        }

        public double CurrentRateUtilization
        {
            get
            {
                // A threshold of 0 reports 0 instead of dividing by zero.
                if(RateThreshold <= 0)
                {
                    return 0.0;
                }

                // This can exceed 1.0. For example, 15 samples against a threshold of 10 gives
                // 1.5.
                var result = (double)CurrentRate / (double)RateThreshold;

                // ReSharper disable PossibleNullReferenceException
                SOLRINEXContract.Ensures(result >= 0.0);
                // ReSharper restore PossibleNullReferenceException

                return result;
            }
        }

        public Ratemeter(TimeSpan measuringWindow)
            : this(measuringWindow, 0)
        { }

        public Ratemeter(TimeSpan measuringWindow, int rateThreshold)
        {
            SOLRINEXContract.Requires(measuringWindow > TimeSpan.Zero);
            SOLRINEXContract.Requires(rateThreshold >= 0);

            MeasuringWindow = measuringWindow;
            RateThreshold = rateThreshold;
            Samples = new Queue<DateTime>(RateThreshold);
            SyncLock = new object();
        }

        /// <summary>
        /// Adds a new sample to the ratemeter.
        /// </summary>
        /// <remarks>
        /// If the rate exceeds the threshold, a single alert will be fired until it is reset.
        /// </remarks>
        public void AddSample()
        {
            // The alert is raised after leaving the lock, so handlers can call back into the
            // meter, for example ResetThresholdAlert.
            var shouldFireAlert = false;
            lock(SyncLock)
            {
                // Add the sample, and make sure to tag the utc instance of it.
                Samples.Enqueue(StableDateTime.UtcNow);
                // This fires at most once until ResetThresholdAlert. With no subscribers the flag
                // stays clear, so a later subscriber can still be alerted.
                if(ThresholdExceeded != null && ThresholdAlertWasEngaged == false && IsOverThreshold)
                {
                    ThresholdAlertWasEngaged = true;
                    shouldFireAlert = true;
                }
            }

            if(shouldFireAlert)
            {
                ThresholdExceeded(this, EventArgs.Empty);
            }
        }

        public void ResetThresholdAlert()
        {
            lock(SyncLock)
            {
                ThresholdAlertWasEngaged = false;
            }
        }

        private void PruneOldSamples()
        {
            lock(SyncLock)
            {
                var pruneLimit = StableDateTime.UtcNow - MeasuringWindow;
                // A sample exactly one window old is already treated as expired.
                while(Samples.Count > 0 && Samples.Peek() <= pruneLimit)
                {
                    Samples.Dequeue();
                }
            }
        }
    }
}
