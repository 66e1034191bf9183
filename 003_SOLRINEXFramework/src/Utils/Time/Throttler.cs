namespace SOLRINEX.Framework.Utils.Time
{
    using System;
    using System.Diagnostics;
    using System.Threading.Tasks;

    using JetBrains.Annotations;

    using SOLRINEX.Framework.Utils.Events;

    /// <summary>
    /// A class that is the is the successor to the obsolete RatemeterWithThresholdDelay.
    /// This class implements a throttling approach which:
    /// 1. Can rate restrict requests over a specified time period.
    /// 2. Is non-blocking (threadEx.delay) and works without worker threads (which trapped the RatemeterWithThresholdDelay class in nasty deadlocking).
    /// 3. It also has a concurrency restriction that can allow limit parallel requests. (for example: can specify 1000 requests per 5 minutes, but no more than 50 at any given time).
    /// </summary>
    /// <remarks>
    /// This class builds upon the RatemeterWithThresholdDelay methodology, but also adds support for concurrencyThreshold,
    /// and replaces Worker Threads with implicit Delayed Tasks (that fire when there is a need to re-inspect whether it is time to execute
    /// the next throttling request.
    /// </remarks>
    [PublicAPI]
    public class Throttler
    {
        /// <summary>
        /// Valid only if ConcurrencyThreshold was specified.
        /// When MaxCount > 0, no more than MaxCount requests can be grantted.
        /// ans Task extension result indiciates the actual waiting request Stopwatch
        /// </summary>
        public int CurrentCount { get; private set; }
        private Ratemeter Ratemeter { get; set; }
        private object SyncLock { get; set; }
        /// <summary>
        /// Tickets wait here until DelayTask_Completed dequeues and accepts them.
        /// </summary>
        private PriorityQueue<TimedTicket> WaitingRequests { get; set; }
        /// <summary>
        /// Non-null while a re-evaluation is scheduled. This keeps at most one delay pending at any
        /// time.
        /// </summary>
        private Task DelayTask { get; set; }

        /// <summary>
        /// When throttling is a concurrency throttler, holds the maximal concurrency count.
        /// A null value indicates that only rate throttling should apply.
        /// </summary>
        private int? MaxCount { get; set; }

        public Throttler(int rateLimit, TimeSpan rateTimespan, int? concurrencyLimit = null)
        {
            SOLRINEXContract.Requires(rateLimit > 0);
            SOLRINEXContract.Requires(rateTimespan > TimeSpan.Zero);
            SOLRINEXContract.Requires(concurrencyLimit == null || concurrencyLimit >= 0);

            Ratemeter = new Ratemeter(rateTimespan, rateLimit);
            SyncLock = new object();
            WaitingRequests = new PriorityQueue<TimedTicket>();
            // For a rate-only throttler the count stays 1 and is never decremented, because
            // MaxCount is null. The CurrentCount > 0 checks therefore always pass.
            CurrentCount = 1;

            if(concurrencyLimit.HasValue)
            {
                CurrentCount = concurrencyLimit.Value;
                MaxCount = concurrencyLimit.Value;
            }
        }

        /// <summary>
        /// Blocking wait for a throttling signal. priority 0 has the highest priority. larger values have
        /// lower priority, and might "starve" unless concurrency becomes available first.
        /// </summary>
        public Stopwatch Wait(int priority = 0)
        {
            // ReSharper disable PossibleNullReferenceException
            return WaitAsync(priority).Result;
            // ReSharper restore PossibleNullReferenceException
        }

        /// <summary>
        /// Async waiting for a throttling signal.
        /// </summary>
        /// <remarks>
        /// Upon receiving a throttling signal, caller can call .Release.
        /// That allows other wait request to be accepted in a similar manner
        /// in cases where ConcurrencyThrottling is being used.
        /// In plain RatelimitThrottling, Release is a no-op.
        /// </remarks>
        public Task<Stopwatch> WaitAsync(int priority = 0)
        {
            // Acquire a lock, so as to protect List from concurrent modifications which might
            // occur if we "Completed" the Task "inline".
            // In other words, without the call to exit the lock, a Continuation of the TimedTicket task
            // will be called on the same thread, possibly running before "WaitingRequests.Add" had
            // a chance to run leading to a collection modified exception (since we iterate
            // over the collection in GrantRequestsWhenUnderThreshold.)
            lock (SyncLock)
            {
                var timedTicket = new TimedTicket();
                WaitingRequests.Enqueue(priority, timedTicket);

                // With no concurrency left, the ticket just waits. Release triggers granting once
                // a slot is returned.
                if(CurrentCount > 0)
                {
                    GrantRequestsWhenUnderThreshold();
                }

                // The task completes when DelayTask_Completed accepts the ticket, not when this
                // method returns.
                return timedTicket.Task;
            }
        }

        /// <summary>
        /// A method that can relese a previously served wait in cases where the Throttler
        /// is used as a ConcurrencyThrottler. If Throttler is not a concurrency throttler,
        /// then outstanding requests are not counted, so this call just returns.
        /// </summary>
        public void Release()
        {
            if(MaxCount == null)
            {
                return;
            }

            lock (SyncLock)
            {
                // Equality means no grant is outstanding. A Release without a matching grant
                // therefore throws instead of raising capacity above MaxCount.
                if (CurrentCount == MaxCount)
                {
                    throw new InvalidOperationException(
                        "All throttling requests are already released.");
                }
                CurrentCount++;

                if(WaitingRequests.Any())
                {
                    GrantRequestsWhenUnderThreshold();
                }
            }
        }

        /// <summary>
        /// Sets the delay task to grant the next request when the current time is under the threshold.
        /// </summary>
        /// <remarks>
        /// Assumes it is executed from within the SyncLock.
        /// </remarks>
        private void GrantRequestsWhenUnderThreshold()
        {
            // Either of the following two conditions should exclude invocations of method:
            // CurrentCount is always larger than zero when not a concurrent Throttler. Otherwise, the
            // it will only be larger than zero when release has been called, meaning Currentcount has increased.
            // DelayTask != null:
            // While a delayed task is in progress, it will check whether we should invoke the next delay post completion.
            if(DelayTask == null && WaitingRequests.Any())
            {
                // Wait until there is capacity under our rate
                TimeSpan timeSpan = Ratemeter.TimeUntilUnderThreshold;
                // A zero delay is still routed through the continuation. Granting therefore
                // happens on another thread after the caller's lock is released, never inline in
                // WaitAsync or Release.
                DelayTask = TaskEx.Delay(timeSpan);

                // The continuation is not set to run synchronously, so DelayTask_Completed takes
                // SyncLock on its own thread.
                DelayTask.ContinueWith(
                        (t) => DelayTask_Completed(), 
                        TaskContinuationOptions.OnlyOnRanToCompletion);
            }
        }

        /// <summary>
        /// Invoked when it is time to re-evaluate whether to grant pending requests.
        /// </summary>
        private void DelayTask_Completed()
        {
            lock(SyncLock)
            {
                // Cleared first, so the GrantRequestsWhenUnderThreshold call below can schedule a
                // new delay.
                DelayTask = null;
                // In one pass this grants as many queued requests as both the rate and the free
                // concurrency allow.
                while (WaitingRequests.Any() && Ratemeter.IsUnderThreshold && CurrentCount > 0)
                {
                    // In case of ConcurrencyThrottling, decrement Current Count.
                    // In other cases, we do not need to track concurrency.
                    if(MaxCount != null)
                    {
                        CurrentCount--;
                    }

                    // Register the fact the sample was taken, which will cause the ratemeter to track it, and possibly
                    // rate throttle subsequent requests.
                    Ratemeter.AddSample();

                    // The sample is recorded before the ticket is accepted. Any continuation that
                    // re-enters therefore already sees this grant counted against the rate.
                    var timedTicket = WaitingRequests.Dequeue();

                    // Rate signal this request
                    timedTicket.Accept();
                }

                // With no concurrency left, rescheduling waits for Release. An empty queue
                // schedules nothing.
                if(CurrentCount > 0)
                {
                    // Perhaps there are other pending requests.
                    // Higher rate requests without any concurrency restriction can only be limited by the
                    // Ratemeter's TimeUntilUnderThreshold calculation.
                    GrantRequestsWhenUnderThreshold();
                }
            }
        }
    }
}
