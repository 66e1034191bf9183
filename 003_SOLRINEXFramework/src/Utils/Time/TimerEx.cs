/*
 * Wraps a System.Threading.Timer as a one-shot timer that raises Elapsed once per Start. Start
 * arms the timer with no period and sets IsRunning. The callback clears IsRunning under the lock
 * and raises Elapsed only if the flag was still set, so a callback racing with Stop is dropped. A
 * due time of zero or less skips the timer and raises Elapsed on a task. All state changes go
 * through SyncRoot.
 */
namespace SOLRINEX.Framework.Utils.Time
{
    using System;
    using System.Threading;

    using JetBrains.Annotations;
    using SOLRINEX.Framework.Utils.Events;

    /// <summary>
    /// Represents a lightweight Timer (does not repeat, single threaded)
    /// that calls to a back after a non-blocking delay of the specified length,
    /// while preventing concurrent executions.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class TimerEx : Disposable
    {
        /// <summary>
        /// Minus one millisecond is the infinite value for Timer.Change, disabling a due time or a
        /// period.
        /// </summary>
        private readonly TimeSpan Never = TimeSpan.FromMilliseconds(-1); 

        private readonly object SyncRoot = new object();

        public bool IsRunning { get; private set; }

        public event EventHandler Elapsed;

        private Timer Timer { get; set; }

        public TimerEx()
        {
            Timer = new Timer(OnTimerCallback);
        }
        
        public void Start(TimeSpan dueTime)
        {
            lock (SyncRoot)
            {
                if (dueTime > TimeSpan.Zero)
                {
                    IsRunning = true;
                    
                    // Setting the interval to Never, prevents periodic callbacks.
                    Timer.Change(dueTime, Never);
                }
                else
                {
                    Stop();
                    // Raised on a separate task rather than inline, so handlers do not run inside
                    // the lock.
                    Elapsed.FireAsync(this);
                }
            }
        }

        public void Stop()
        {
            lock (SyncRoot)
            {
                if (IsRunning == false)
                {
                    return;
                }

                IsRunning = false;
                Timer.Change(Never, Never);
            }
        }

        protected virtual void OnTimerCallback(object state)
        {
            lock (SyncRoot)
            {
                if (IsRunning == false)
                {
                    return;
                }

                IsRunning = false;
            }

            Elapsed.Fire(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Timer.TryDispose();
            }
        }
    }
}
