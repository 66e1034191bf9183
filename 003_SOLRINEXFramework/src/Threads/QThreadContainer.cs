/*
 * Groups a set of QThread workers and spreads posted objects and commands over them: round-robin
 * through GetItem(), by key modulo the worker count through GetItem(uint), or broadcast to every
 * worker, with an ICloneable payload cloned once per worker. Add and Remove may change the worker
 * list only before GradualStart sets IsStarted under m_oStartLock; after that the list is read
 * without locks through the read-only Container view. Pause, Continue, Stop and PostStop forward
 * to each worker. Join waits on every worker's TerminateHandle and refuses to run on one of the
 * container's own worker threads. Dispose stops, joins and disposes the workers once, then empties
 * the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SOLRINEX.Framework.Exceptions;
using SOLRINEX.Framework.Utils;

using Interlocked = System.Threading.Interlocked;
using Thread = System.Threading.Thread;
using Monitor = System.Threading.Monitor;
using WaitHandle = System.Threading.WaitHandle;

namespace SOLRINEX.Framework.Threads
{
    public class QThreadContainer<T>
        : Disposable
            , IEnumerable
        where T : QThread
    {

        #region Static declaration(s).

        /// <summary>
        /// Static fields of a generic type exist once per closed type, so containers with different
        /// T count separately.
        /// </summary>
        private static int s_iCounter;

        private static readonly object s_oTypeLock = new object();

        #endregion // Static declaration(s).


        #region Member(s) declaration(s).

        /// <summary>
        /// Round-robin cursor. It is incremented before use, so with 3 workers the order is 1, 2,
        /// 0, 1, and so on.
        /// </summary>
        private int m_iCurrThread;

        private string m_sName;

        /// <summary>
        /// Serializes Add, Remove and GradualStart, so the list cannot change while the workers are
        /// being started.
        /// </summary>
        private readonly object m_oStartLock = new object();


        private readonly object m_oRoundrobinLock = new object();

        private readonly List<T> m_lstContainer = new List<T>();

        #endregion // Member(s) declaration(s).

        #region Constructor(s).

        public QThreadContainer()
        {
            lock (s_oTypeLock)
            {
                s_iCounter++;
                // GetType() gives the runtime type, so a derived class gets its own name; the
                // third instance ends in ".003", and counts above 999 just get more digits.
                Name = GetType().Name + '.' + s_iCounter.ToString("D3");
            }

            // A read-only wrapper over m_lstContainer, so later Add and Remove calls show through
            // it.
            Container = m_lstContainer.AsReadOnly();
        }

        #endregion // Constructor(s).


        #region Public properties.

        public int Count { get { return Container.Count; } }

        public string Name
        {
            get { return m_sName; }
            // Null or empty values are ignored and the previous name is kept.
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    m_sName = value;
                }
            }
        }

        #endregion // Public properties.

        #region Public methods.

        #region PostObject & PostCommand.

        /// <summary>
        /// Round-robin. Returns false for a null object or an empty container, otherwise the
        /// worker's own PostObject result.
        /// </summary>
        public bool PostObject(object obj)
        {
            return PostQueue(obj);
        }

        /// <summary>
        /// One key always reaches the same worker while the count is unchanged: key 10 with 4
        /// workers goes to index 2.
        /// </summary>
        public bool PostObject(object obj, uint uiRetrieveKey)
        {
            return PostQueue(obj, false, uiRetrieveKey);
        }

        public void PostObjectBroadcast(object obj)
        {
            PostQueueBroadcast(obj);
        }

        /// <summary>
        /// Chosen at compile time for arguments typed as ICloneable; each worker then gets its own
        /// clone instead of the shared instance.
        /// </summary>
        public void PostObjectBroadcast(ICloneable obj)
        {
            PostQueueBroadcast(obj);
        }

        /// <summary>
        /// Goes through the worker's PostCommand instead of PostObject; QThread decides how the two
        /// differ.
        /// </summary>
        public bool PostCommand(object oCmd)
        {
            return PostQueue(oCmd, true);
        }

        public bool PostCommand(object oCmd, uint uiRetrieveKey)
        {
            return PostQueue(oCmd, true, uiRetrieveKey);
        }

        public void PostCommandBroadcast(object oCmd)
        {
            PostQueueBroadcast(oCmd, true);
        }

        public void PostCommandBroadcast(ICloneable oCmd)
        {
            PostQueueBroadcast(oCmd, true);
        }

        #endregion // PostObject & PostCommand.


        #region Add/Remove methods.

        /// <summary>
        /// Returns the new index, or -1 if the worker is already present; throws once the container
        /// has started.
        /// </summary>
        public int Add(T qTrd)
        {
            if (qTrd == null)
            {
                throw new ArgumentNullException("qTrd");
            }
            int iRetVal = -1;

            lock (m_oStartLock)
            {
                if (IsStarted)
                {
                    // Container not allow modification if QThreadContainer already started.
                    // this is necessary to avoid syncronization issue, m_lstContainer is accessed w/o any lock after it's started.
                    throw new QThreadContainerException(String.Format(
                                                             "QThreadContainer [{0}]: Container already started. Add action is not allowed."
                                                             , Name));
                }

                if (!Contains(qTrd))
                {
                    m_lstContainer.Add(qTrd);
                    // After List.Add the item is last, so this is Count - 1.
                    iRetVal = m_lstContainer.IndexOf(qTrd);
                }
            } // lock(m_oStartLock).

            return iRetVal;
        } // Add().


        /// <summary>
        /// Returns false when the worker is not a member; throws once started.
        /// </summary>
        public bool Remove(T qTrd)
        {
            if (qTrd == null)
            {
                throw new ArgumentNullException("qTrd");
            }
            bool bIsRemoved = false;

            lock (m_oStartLock)
            {
                if (IsStarted)
                {
                    // Container not allow modification if QThreadContainer already started.
                    // this is necessary to avoid syncronization issue, m_lstContainer is accessed w/o any lock after it's started.
                    throw new QThreadContainerException(String.Format("QThreadContainer [{0}]: Container already started. Remove action is not allowed.", Name));
                }

                if (Contains(qTrd))
                {
                    m_lstContainer.Remove(qTrd);
                    bIsRemoved = true;
                }
            } // lock(m_oStartLock).

            return bIsRemoved;
        } // Remove().

        #endregion // Add/Remove methods.


        #region GetItem().

        /// <summary>
        /// Returns next item in the container.
        /// Container implements 'simple' roundrobin obj posting.
        /// </summary>
        public T GetItem()
        {
            // An empty container returns null here, before the modulo below would divide by zero.
            if (Container.Count == 0)
            {
                return default(T);
            }
            T qTrd;

            lock (m_oRoundrobinLock)
            {
                m_iCurrThread++;
                m_iCurrThread %= Count;
                // The indexer returns null for an out-of-range index instead of throwing.
                qTrd = this[m_iCurrThread];
            } // lock(m_oRoundrobinLock)

            return qTrd;
        } // GetItem().


        /// <summary>
        /// Returns next item in the container using hashkey.
        /// Container implements 'simple' hashkey obj posting.
        /// </summary>
        public T GetItem(uint uiRetrieveKey)
        {
            // The caller must ensure at least one worker, because with zero the modulo throws
            // DivideByZeroException; PostQueue checks Count before calling.
            var iThrTarget = (int) (uiRetrieveKey % Container.Count);

            T qTrd = Container[iThrTarget];

            return qTrd;
        } // GetItem().

        #endregion // GetItem().
        /// <summary>
        /// Null is never a member; membership uses the list's equality check.
        /// </summary>
        public bool Contains(T qTrd)
        {
            if (qTrd == null)
            {
                return false;
            }
            bool bIsContains = Container.Contains(qTrd);

            return bIsContains;
        } // Contains().


        #region Command execution methods.

        public void Start()
        {
            GradualStart();
        }

        /// <summary>
        /// The default -1 starts all workers without pausing. A value of 0 or more sleeps that long
        /// after each worker, the last one included, while holding the lock: 3 workers at 100 ms
        /// take about 300 ms. A second call returns at once.
        /// </summary>
        public void GradualStart(int iStartInterval_MSec = -1)
        {
            lock (m_oStartLock)
            {
                if (IsStarted)
                {
                    return;
                }

                foreach (T oTrd in Container)
                {
                    oTrd.Start();
                    if (iStartInterval_MSec > -1)
                    {
                        Thread.Sleep(iStartInterval_MSec);
                    }
                }
                IsStarted = true;
            } // lock(m_oStartLock).
        } // GradualStart().


        /// <summary>
        /// Passes -1 to each worker's Pause; what that timeout means is up to QThread.
        /// </summary>
        public void Pause()
        {
            foreach (T oTrd in Container)
            {
                oTrd.Pause(-1);
            }
        }

        public void Pause(int iTimeout)
        {
            foreach (T oTrd in Container)
            {
                oTrd.Pause(iTimeout);
            }
        }

        public void Continue()
        {
            foreach (T oTrd in Container)
            {
                oTrd.Continue();
            }
        }


        /// <summary>
        /// Not gated on IsStarted; each worker handles its own state.
        /// </summary>
        public void Stop()
        {
            foreach (T oTrd in Container)
            {
                oTrd.Stop();
            }
        }

        /// <summary>
        /// Returns false at once for an empty container; otherwise true only if every
        /// TerminateHandle signals within the timeout, and -1 waits without limit.
        /// WaitHandle.WaitAll accepts at most 64 handles.
        /// </summary>
        public bool Join(int iTimeout_mSec = -1)
        {
            if (m_lstContainer.Count == 0)
            {
                return false;
            }
            // A worker waiting for its own termination would never return, so this throws first.
            VerifyNoSelfJoin();

            var arWaitHandle = new WaitHandle[m_lstContainer.Count];
            int i = 0;
            foreach (T oTrd in m_lstContainer)
            {
                arWaitHandle[i++] = oTrd.TerminateHandle;
            }
            bool bRes = WaitHandle.WaitAll(arWaitHandle, iTimeout_mSec);

            return bRes;
        } // Join().


        /// <summary>
        /// Checked before Stop so a call from a worker thread throws before any worker is stopped.
        /// </summary>
        public bool StopJoin(int iTimeout_mSec = -1)
        {
            VerifyNoSelfJoin();

            Stop();

            bool bRes = Join(iTimeout_mSec);
            return bRes;
        } // StopJoin().


        /// <summary>
        /// Forwards to each worker's PostStop; QThread defines how it differs from Stop.
        /// </summary>
        public void PostStop()
        {
            foreach (T oTrd in Container)
            {
                oTrd.PostStop();
            }
        }

        public bool PostStopJoin(int iTimeout_mSec = -1)
        {
            VerifyNoSelfJoin();

            PostStop();

            bool bRes = Join(iTimeout_mSec);
            return bRes;
        } // PostStopJoin().


        /// <summary>
        /// Does nothing for an empty container or a null destination; every worker gets the same
        /// destination.
        /// </summary>
        public void PostLoopback(QThread qTrdAckDest)
        {
            if (Count == 0
                || qTrdAckDest == null)
            {
                return;
            }

            foreach (T oTrd in m_lstContainer)
            {
                oTrd.PostLoopback(qTrdAckDest);
            }
        } // PostLoopback().


        /// <summary>
        /// Evaluated lazily, so each pair reflects that worker's count at the moment it is
        /// produced.
        /// </summary>
        public IEnumerable<KeyValuePair<string, int>> PendingMessagesCount()
        {
            for (int i = 0; i < Container.Count; i++)
            {
                T oTrd = Container[i];
                var keyval = new KeyValuePair<string, int>(oTrd.Name, oTrd.Count);

                yield return keyval;
            }
        }

        public int PendingMessagesTotalCount()
        {
            int iRetVal = 0;

            for (int i = 0; i < Container.Count; i++)
            {
                iRetVal += Container[i].Count;
            }


            return iRetVal;
        }

        /// <summary>
        /// Each state flag is checked on its own, so one worker may be counted in several
        /// categories.
        /// </summary>
        public override string ToString()
        {
            int iCountQueued = 0;
            int iAlive = 0;
            int iRunning = 0;
            int iUnstarted = 0;
            int iStop = 0;

            var oStrBld = new System.Text.StringBuilder(1024);

            for (int i = 0; i < Container.Count; i++)
            {
                iCountQueued += Container[i].Count;

                if (Container[i].IsUnstarted)
                {
                    iUnstarted++;
                }
                if (Container[i].IsAlive)
                {
                    iAlive++;
                }
                if (Container[i].IsRunning)
                {
                    iRunning++;
                }
                if (Container[i].IsStopped)
                {
                    iStop++;
                }

                oStrBld.Append("[").Append(i).Append(": ").Append(Container[i]).Append("] ");
            }

            string sRetVal =
                String.Format(
                    "Name: {0}, Threads: {1}, Unstarted: {2}, Alive: {3}, Running: {4}, Stopped: {5}, Queued: {6}. {7}",
                    Name, Count, iUnstarted, iAlive, iRunning, iStop, iCountQueued, oStrBld);

            return sRetVal;
        }

        #endregion // Command execution methods.


        #region IEnumerable.

        public IEnumerator GetEnumerator()
        {
            return Container.GetEnumerator();
        }


        #endregion // IEnumerable.


        #region Public indexer property.

        /// <summary>
        /// Out-of-range indexes, negative ones included, return null.
        /// </summary>
        public T this[int Index]
        {
            get
            {
                T qTrd = default(T);

                if (Index >= 0 && Index < Count)
                {
                    qTrd = Container[Index];
                }

                return qTrd;
            } // GET.            
        } // Public indexer property.

        #endregion // Public indexer property.

        #endregion // Public methods.


        #region Public properties.

        /// <summary>
        /// Only GradualStart sets this, and nothing in the class sets it back to false.
        /// </summary>
        public bool IsStarted { get; private set; }

        #endregion // Public properties.


        #region Private properties.

        protected ReadOnlyCollection<T> Container { get; private set; }

        #endregion // Private properties.


        #region Overrides.

        /// <summary>
        /// Workers are disposed only on the managed path.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                disposeContainerThreads();
            }
        }

        #endregion // Overrides.


        #region Helper methods.

        /// <summary>
        /// Set once so that repeated disposal skips the teardown.
        /// </summary>
        protected bool IsDisposingContainer { get; private set; }


        protected bool PostQueue(object obj, bool bIsCmd, uint uiRetrieveKey)
        {
            if (Count <= 0
                || obj == null)
            {
                return false;
            }

            // Count was checked above, so the modulo inside GetItem cannot divide by zero.
            T qTrd = GetItem(uiRetrieveKey);
            bool bRetVal = bIsCmd
                               ? qTrd.PostCommand(obj)
                               : qTrd.PostObject(obj);

            return bRetVal;
        }


        /// <summary>
        /// GetItem returns null for an empty container, which ends as false below.
        /// </summary>
        protected bool PostQueue(object obj, bool bIsCmd = false)
        {
            if (obj == null)
            {
                return false;
            }

            T qTrd = GetItem();
            if (qTrd == null)
            {
                return false;
            }

            bool bRetVal = bIsCmd
                               ? qTrd.PostCommand(obj)
                               : qTrd.PostObject(obj);

            return bRetVal;
        }

        /// <summary>
        /// The same instance goes to every worker, so they all share it.
        /// </summary>
        protected void PostQueueBroadcast(object obj, bool bIsCmd = false)
        {
            if (Count <= 0
                || obj == null)
            {
                return;
            }

            foreach (T oTrd in Container)
            {
                if (bIsCmd)
                {
                    oTrd.PostCommand(obj);
                }
                else
                {
                    oTrd.PostObject(obj);
                }
            }
        } // PostQueueBroadcast().

        protected void PostQueueBroadcast(ICloneable obj, bool bIsCmd = false)
        {
            if (Count <= 0
                || obj == null)
            {
                return;
            }

            foreach (T oTrd in Container)
            {
                // A fresh clone per worker, so no two workers share the object.
                object oObj = obj.Clone();

                if (bIsCmd)
                {
                    oTrd.PostCommand(oObj);
                }
                else
                {
                    oTrd.PostObject(oObj);
                }
            } // foreach(T oTrd in Container)
        } // PostQueueBroadcast().


        /// <summary>
        /// Compares the thread's ManagedThreadId with each worker's ManagedThreadId.
        /// </summary>
        protected bool IsThreadInContainer(Thread MngThread)
        {
            int iThreadId = MngThread.ManagedThreadId;

            foreach (T oTrd in Container)
            {
                if (iThreadId == oTrd.ManagedThreadId)
                {
                    return true;
                }
            } // foreach (T oTrd in Container).

            return false;
        } // IsThreadInContainer().

        protected void VerifyNoSelfJoin()
        {
            if (IsThreadInContainer(Thread.CurrentThread))
            {
                // Self join is not allowed on container, dead thread detected!.
                string sCallingThread;
                // An unnamed calling thread is described by type name and id, for example
                // "Thread.007".
                if (String.IsNullOrEmpty(Thread.CurrentThread.Name))
                {
                    sCallingThread
                        = Thread.CurrentThread.GetType().Name + "." + Thread.CurrentThread.ManagedThreadId.ToString("D3");
                }
                else
                {
                    sCallingThread = Thread.CurrentThread.Name;
                }

                sCallingThread = String.Format("{0}: Self join is prohibit, Calling thread: [{1}]", Name, sCallingThread);

                throw new QThreadContainerException(sCallingThread);
            }
        } // VerifyNoSelfJoin().

        #endregion // Helper methods.


        #region Helper methods: disposeContainerThreads().

        /// <summary>
        /// An empty container returns without setting the flag. The flag is set under the lock, so
        /// concurrent calls tear down only once.
        /// </summary>
        private void disposeContainerThreads()
        {
            if (Count <= 0)
            {
                return;
            }

            lock (this)
            {
                if (IsDisposingContainer)
                {
                    return;
                }

                IsDisposingContainer = true;
            }

            // Stops and waits with no timeout, so workers are disposed only after they end. This
            // throws if called from one of the container's own worker threads.
            StopJoin();

            foreach (T oTrd in Container)
            {
                oTrd.Dispose();
            }

            // Container wraps this list, so Count becomes 0 afterwards.
            m_lstContainer.Clear();
        } // disposeContainerThreads().

        #endregion // Helper methods: disposeContainerThreads().
    } // public class QThreadContainer<T>.
} // namespace SOLRINEX.Framework.Threads.
