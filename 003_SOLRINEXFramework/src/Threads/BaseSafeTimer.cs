/*
 * Wraps a System.Threading.Timer so that a derived class's OnTimer never runs twice at once for
 * one instance. The private onTimer wrapper is the timer callback. It takes a lock only to check
 * and set a busy flag, and it drops ticks that arrive while an earlier call is still running or
 * after disposal. When IsResetOnInvoke is set, the wrapper stops the timer around the OnTimer call
 * and then rearms it, so the next tick is timed from the end of the work. Start and Stop change
 * the timer's due time and period and keep the enabled flag in step, and Dispose stops the timer
 * before disposing it.
 */
using System;
using System.Threading;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Threads
{
    public abstract class BaseSafeTimer
        : Disposable
    {
        #region Local OnTimer wrapper.

        /// <summary>
        /// Runs on a thread-pool thread through the wrapper and receives the state object given to
        /// the constructor.
        /// </summary>
        protected abstract void OnTimer(object state);


        /// <summary>
        /// Guards only the check-and-set of m_bIsOnTimer, not the OnTimer call, so a slow OnTimer
        /// never blocks other ticks; they return at once.
        /// </summary>
        private readonly object m_onTimerLock = new object();


        private void onTimer(object state)
        {
            lock (m_onTimerLock)
            {
                // A tick that fires while OnTimer is still busy is dropped, not queued.
                if (m_bIsOnTimer || IsDisposed)
                {
                    return;
                }

                m_bIsOnTimer = true;
            } // lock(m_onTimerLock).


            // Read once so the Stop before OnTimer and the restart in finally agree even if the
            // property changes during the call.
            bool bIsReset = IsResetOnInvoke;

            try
            {
                if (bIsReset)
                {
                    Stop();
                }

                OnTimer(state);
            }
            finally
            {
                m_bIsOnTimer = false;

                if (bIsReset && !IsDisposed)
                {
                    // Rearms with the delay equal to the interval: with 60000 ms and an OnTimer
                    // taking 5 s, the next tick comes 60 s after OnTimer ends, 65 s after the
                    // previous tick.
                    Start(InvokeIntervalMSec);
                }
            }
        } // onTimer().

        #endregion // Local OnTimer wrapper.


        #region Public Properties.

        public TimeSpan InvokeInterval { get; set; }

        public int InvokeIntervalMSec
        {
            // Truncates fractional milliseconds, so an interval of 1.9 ms reads as 1.
            get { return (int) InvokeInterval.TotalMilliseconds; }
            set { InvokeInterval = TimeSpan.FromMilliseconds(value); }
        }

        public bool IsResetOnInvoke { get; set; }

        /// <summary>
        /// Assigning the current value does nothing; true starts with zero delay, false stops.
        /// </summary>
        public bool IsEnabled
        {
            get { return m_bIsTimerEnabled; }
            set
            {
                if (value == m_bIsTimerEnabled)
                {
                    return;
                }
                if (value)
                {
                    Start();
                }
                else
                {
                    Stop();
                }
            }
        }

        #endregion // Public Properties.


        #region Fields.

        private readonly Timer m_timer;
        private bool m_bIsOnTimer;
        /// <summary>
        /// While OnTimer runs with IsResetOnInvoke set, this reads false, because the wrapper has
        /// stopped the timer around the call.
        /// </summary>
        private bool m_bIsTimerEnabled = false;

        #endregion // Fields.

        #region Private methods.

        /// <summary>
        /// An interval of zero or less stops the timer instead of arming it. Otherwise the first
        /// tick comes after the delay and the following ones every interval.
        /// </summary>
        private void start(int iInvokationMSecInterval, int tsInvokationMSecDelay = 0)
        {
            if (iInvokationMSecInterval <= 0)
            {
                Stop();
                return;
            }

            m_timer.Change(tsInvokationMSecDelay, iInvokationMSecInterval);

            m_bIsTimerEnabled = true;
        } // start().

        #endregion // Private methods.


        #region Constructor(s).

        protected BaseSafeTimer(TimeSpan tsInvokationInterval, bool bIsAutoStart = false)
            : this(null, tsInvokationInterval, bIsAutoStart)
        {
        }

        protected BaseSafeTimer(object state, TimeSpan tsInvokationInterval, bool bIsAutoStart = false)
            : this(state)
        {
            InvokeInterval = tsInvokationInterval;

            if (bIsAutoStart)
            {
                Start();
            }
        }

        protected BaseSafeTimer(bool bIsAutoStart = false)
            : this(null, bIsAutoStart)
        {
        }

        protected BaseSafeTimer(object state, bool bIsAutoStart = false)
        {
            // Default interval is one minute until a constructor or caller sets another.
            InvokeInterval = new TimeSpan(0, 1, 0);
            // Created disarmed, with both due time and period infinite, so nothing fires until
            // Start.
            m_timer = new Timer(onTimer, state, Timeout.Infinite, Timeout.Infinite);

            if (bIsAutoStart)
            {
                // Runs before derived constructors finish.
                Start();
            }
        }

        #endregion // Constructor(s).


        #region Public Methods.

        public virtual void Start(int tsInvokationMSecDelay = 0)
        {
            start((int) InvokeInterval.TotalMilliseconds, tsInvokationMSecDelay);
        } // Start().


        public virtual void Start(TimeSpan tsInvokationDelay)
        {
            Start((int) tsInvokationDelay.TotalMilliseconds);
        } // Start().


        public virtual void Stop()
        {
            m_timer.Change(Timeout.Infinite, Timeout.Infinite);
            m_bIsTimerEnabled = false;
        } // Stop().

        #endregion // Public Methods.


        #region Overrides.

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stopped first so that no further ticks are scheduled before the timer is
                // disposed.
                Stop();

                m_timer.Dispose();
            }
        } // Dispose().

        #endregion // Overrides.
    } // public abstract class BaseSafeTimer.
} // namespace SOLRINEX.Framework.Threads.
