/*
 * Buffers items from any thread and writes them in batches to an IBulkStorage on a background
 * task. Callers add items under m_SyncLock, and OnItemsAdded then either starts PersistAsync at
 * once, when the count threshold is reached, or starts a timer that starts it later. The persist
 * task drains batches through GetItemsToPersist and calls BulkStorage.Persist outside the lock. If
 * a batch fails and recovery is allowed, RecoverAsync retries it in halving chunks, drops single
 * items that still fail and then calls PersistAsync again. Close stops new adds, waits for running
 * tasks and flushes what remains.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using SOLRINEX.Framework.Logging;
using SOLRINEX.Framework.Utils.Time;
using JetBrains.Annotations;

namespace SOLRINEX.Framework.Utils.BulkStorage
{
    /// <summary>
    /// Provides a simple API that accumulates items in a thread-safe collection asynchronously, and provides
    /// persistence services at a configured time and/or volume intervals.
    /// </summary>
    /// <typeparam name="T"> </typeparam>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class BulkStorageManager<T> : Disposable
        where T : class
    {
        /// <summary>
        /// Guards the queue, the dictionary, both task handles, RecoveryMode, IsClosed and
        /// LastPersistenceFailureTime, which adders, the timer handler and the background tasks all
        /// share.
        /// </summary>
        private readonly object m_SyncLock;

        /// <summary>
        /// Bypasses the AccumulatedItemsCount check, for internal recovery use.
        /// Accessed under 'm_SyncLock'.
        /// </summary>
        private bool RecoveryMode;
        /// <summary>
        /// Whether the BulkStorage supports recovery.
        /// Accessed under 'm_SyncLock'.
        /// </summary>
        private bool AllowRecovery;
        /// <summary>
        /// Category under which every recovery log message is written.
        /// </summary>
        private const string RecoveryCategory = "Recovery";

        #region Properties

        public string Name { get; private set; }
        /// <summary>
        /// Zero turns off count-triggered persistence, leaving only the timer (see
        /// ItemCountThresholdExceeded).
        /// </summary>
        public int ItemCountThreshold { get; set; }
        public TimeSpan ElapsedTimeThreshold { get; set; }
        /// <summary>
        /// Zero means no cap, so one batch takes everything accumulated.
        /// </summary>
        public int MaxItemsPerPersistence { get; set; }
        /// <summary>
        /// A value of zero or less turns the limit checks in AddItem and AddItems off.
        /// </summary>
        public int MaxAccumulatedItems { get; set; }
        public int WarnAtAccumulatedItemsCount { get; set; }
        public DuplicatesHandlingMode DuplicatesMode { get; private set; }
        public Func<T, T, T> DuplicateItemsResolver { get; private set; }
        public int AccumulatedItemsCount
        {
            // With duplicate handling the queue can hold superseded entries, so the dictionary
            // gives the real count: under KeepLast, adding A and then an equal A' leaves two queue
            // entries but a count of 1.
            get { return DuplicatesMode == DuplicatesHandlingMode.None ? AccumulatedItems.Count : AccumulatedItemsDictionary.Count; }
        }
        public IEqualityComparer<T> EqualityComparer { get; private set; }
        private IBulkStorage<T> BulkStorage { get; set; }
        private Queue<T> AccumulatedItems { get; set; }
        /// <summary>
        /// Maps each key to the instance currently kept for it; queue entries whose instance is not
        /// the stored value are skipped when batches are drained.
        /// </summary>
        private Dictionary<T, T> AccumulatedItemsDictionary { get; set; }
        /// <summary>
        /// Non-null while a persist loop runs; PersistAsync refuses to start a second one, and the
        /// task clears the handle when it ends.
        /// </summary>
        private Task PersistenceTask { get; set; }
        private Task RecoveryTask { get; set; }
        private bool IsClosed { get; set; }
        private TimerEx PeriodicPersistenceTimer { get; set; }
        /// <summary>
        /// Set when a persist attempt fails and cleared after a successful loop; while it is set
        /// and the timer runs, new adds wait for the timer.
        /// </summary>
        private DateTime? LastPersistenceFailureTime { get; set; }
        private bool ItemCountThresholdExceeded
        {
            // Example: with a threshold of 1000, a count of 999 gives false and a count of 1000
            // gives true.
            get { return ItemCountThreshold != 0 && AccumulatedItemsCount >= ItemCountThreshold; }
        }
        #endregion Properties

        private static readonly TimeSpan InfiniteTimeout = TimeSpan.FromMilliseconds(-1);

        #region Construction

        /// <summary>
        /// Creates a new BulkStorageManager with the settings specified in the configuration file entry for 'nameInConfiguration'.
        /// 
        /// Note: This will set the PersistenceTimeout of the BulkStorage.
        /// 
        /// Pre-conditions: None
        /// 
        /// Post-conditions: None
        /// </summary>
        public BulkStorageManager(
            IBulkStorage<T> bulkStorage,
            string nameInConfiguration = null,
            DuplicatesHandlingMode duplicatesMode = DuplicatesHandlingMode.None,
            IEqualityComparer<T> equalityComparer = null,
            Func<T, T, T> duplicatesItemsResolver = null,
            bool allowRecovery = true
            )
        {
            m_SyncLock = new object();
            AllowRecovery = true;
            SOLRINEXContract.Requires(bulkStorage != null);
            // An empty name is rejected; null selects the built-in defaults.
            SOLRINEXContract.Requires(nameInConfiguration == null || nameInConfiguration != "");
            // For a T named Foo with no configured name, this gives "BulkStorageManager<Foo>".
            Name = nameInConfiguration ?? string.Format("BulkStorageManager<{0}>", typeof (T).Name);
            // Custom mode needs a resolver, and a resolver is only accepted in Custom mode;
            // KeepFirst with a resolver, for example, throws here.
            if ((duplicatesMode == DuplicatesHandlingMode.Custom) != (duplicatesItemsResolver != null))
            {
                throw new ArgumentException(
                    String.Format("Cannot create a BulkStorageManager '{0}' with 'DuplicatesHandlingMode.{1}' when no DuplicateItemsResolver is{2} specified.",
                                  Name,
                                  duplicatesMode,
                                  duplicatesItemsResolver == null ? " not" : null));
            }

            BulkStorage = bulkStorage;
            AccumulatedItems = new Queue<T>();
            DuplicatesMode = duplicatesMode;
            DuplicateItemsResolver = duplicatesItemsResolver;
            AllowRecovery = allowRecovery;

            if (DuplicatesMode != DuplicatesHandlingMode.None)
            {
                EqualityComparer = equalityComparer ?? EqualityComparer<T>.Default;
                // A null comparer makes the dictionary use the default comparer, the same one
                // EqualityComparer falls back to.
                AccumulatedItemsDictionary = new Dictionary<T, T>(equalityComparer);
            }

            PeriodicPersistenceTimer = new TimerEx();
            PeriodicPersistenceTimer.Elapsed += PeriodicPersistenceTimer_Elapsed;

            if (nameInConfiguration == null)
            {
                // Defaults: persist at 1000 items or after 10 seconds, no batch cap, and at most
                // 1,000,000 accumulated items.
                ItemCountThreshold = 1000;
                ElapsedTimeThreshold = TimeSpan.FromSeconds(10);
                MaxItemsPerPersistence = 0;
                WarnAtAccumulatedItemsCount = 100000;
                MaxAccumulatedItems = 1000000;
            }
            else
            {
                // Every failure in here, including the two explicit ones and the exception
                // SingleOrDefault throws when two entries share the name, is rethrown as a
                // ConfigurationErrorsException that names the entry.
                try
                {
                    if (BulkStorageConfigurationSection.Instance == null)
                    {
                        throw new ConfigurationErrorsException("The bulkStorage configuration section is not defined in the configuration file.");
                    }
                    var config =
                        BulkStorageConfigurationSection.Instance.BulkStorageManagers.OfType<BulkStorageConfigurationElement>().SingleOrDefault(
                            element => element.Name == nameInConfiguration);

                    if (config == null)
                    {
                        throw new ConfigurationErrorsException(String.Format("The configuration entry for BulkStorageManager named '{0}' is missing.", nameInConfiguration));
                    }

                    ItemCountThreshold = config.ItemCountThreshold;
                    ElapsedTimeThreshold = config.ElapsedTimeThreshold;
                    MaxItemsPerPersistence = config.MaxItemsPerPersistence;
                    MaxAccumulatedItems = config.MaxAccumulatedItems;
                    WarnAtAccumulatedItemsCount = config.WarnAtAccumulatedItemsCount;

                    // A zero timeout in the configuration leaves the storage's own timeout
                    // unchanged.
                    if (config.PersistenceTimeout != TimeSpan.Zero)
                    {
                        BulkStorage.PersistenceTimeout = config.PersistenceTimeout;
                    }
                }
                catch (Exception ex)
                {
                    throw new ConfigurationErrorsException(String.Format("An error occurred while attempting to read the configuration of the BulkStorageManager named '{0}'.", nameInConfiguration), ex);
                }
            }
        }

        #endregion Construction

        #region Interface Methods

        public void AddItem(T item)
        {
            SOLRINEXContract.Requires(item != null);
            // The add and the trigger decision share one lock, so the limit check and the
            // threshold check see the same state.
            lock (m_SyncLock)
            {
                // A duplicate that only replaced or kept an existing item returns false and starts
                // nothing.
                if (AddItemInternal(item))
                {
                    OnItemsAdded();
                }
            }
        }

        public void AddItems(IEnumerable<T> items)
        {
            SOLRINEXContract.Requires(items != null);
            // The sequence is enumerated several times (All, Any, Count, foreach), so a lazily
            // generated sequence is produced again on each pass.
            SOLRINEXContract.Requires(items.All(i => i != null));

            if (!items.Any())
            {
                return;
            }

            lock (m_SyncLock)
            {
                // The whole batch is rejected, and nothing is added, when the total would reach
                // the limit: with a limit of 10 and 6 items held, 4 new items give 10 >= 10 and
                // throw. Duplicates in the batch are counted here even if they would not add.
                if (MaxAccumulatedItems > 0 && AccumulatedItemsCount + items.Count() >= MaxAccumulatedItems)
                {
                    throw new BulkStorageException(
                        String.Format("Cannot add items - adding {0} items to the existing {1} items would exceed the maximum accumulated items limit of {2} for " +
                                      "BulkStorageManager '{3}'.",
                                      items.Count(),
                                      AccumulatedItems.Count,
                                      MaxAccumulatedItems,
                                      Name));
                }

                bool isAddedAtLeastOne = false;
                foreach (var item in items)
                {
                    // With |= every item is still added after the first one succeeds.
                    isAddedAtLeastOne |= AddItemInternal(item);
                }
                if (isAddedAtLeastOne)
                    OnItemsAdded();
            }
        }

        public void Close()
        {
            Task task;
            // The timer is stopped and IsClosed is set under the lock, so any add that follows
            // throws.
            lock (m_SyncLock)
            {
                if (IsClosed)
                {
                    return;
                }

                PeriodicPersistenceTimer.Stop();

                IsClosed = true;
                task = PersistenceTask;
            }

            // Waiting happens outside the lock because the persist task needs m_SyncLock to
            // finish; waiting while holding it would deadlock.
            if (task != null)
            {
                task.Wait();
            }
            // Also covers a recovery task and any persist it starts when it ends.
            WaitForPersistence();

            if (AccumulatedItems.Any())
            {
                // A threshold of 1 keeps the persist loop running until nothing is left,
                // regardless of the configured threshold.
                ItemCountThreshold = 1;
                PersistAsync();
                WaitForPersistence();
                // Items still held at this point are logged and then left behind as the manager
                // closes.
                if (AccumulatedItemsCount > 0)
                {
                    Logger.LogCriticalFormat(LogCategory.General,
                        "Finished closing BulkStorageManager '{0}' but there were still {1} accumulated items remaining which could not be persisted and have been discarded!",
                        Name,
                        AccumulatedItemsCount);
                }
                // With recovery disabled, a failed last batch is discarded, so its failure time stays set.
                else if (AllowRecovery || LastPersistenceFailureTime == null)
                {
                    Logger.LogInfoFormat(LogCategory.General.ToString(),
                        "Successfully closed BulkStorageManager '{0}' - all items were persisted.",
                        Name);
                }
            }
        }

        #endregion Interface Methods

        #region IDisposable Methods

        protected override void Dispose(bool disposing)
        {
            // Close runs first so that the final flush can still use the storage before it is
            // disposed.
            if (disposing)
            {
                Close();
                BulkStorage.TryDispose();
                PeriodicPersistenceTimer.TryDispose();
            }
        }

        #endregion IDisposable Methods

        #region Private Methods

        /// <summary>
        /// Reads the current handle under the lock and waits outside it. It loops because a
        /// finishing task can start another: a failed persist starts recovery, and recovery ends by
        /// calling PersistAsync.
        /// </summary>
        private void WaitForPersistence()
        {
            while (true)
            {
                Task task;
                lock (m_SyncLock)
                {
                    // A running persist task takes precedence; the recovery task is waited on only
                    // when no persist task is set.
                    task = PersistenceTask ?? RecoveryTask;
                }
                if (task == null || task.IsCompleted)
                {
                    return;
                }
                task.Wait();
            }
        }

        /// <summary>
        /// Returns whether the item was actually added (true) or replaced an existing item (false).
        /// </summary>
        private bool AddItemInternal(T item, bool bypassChecks = false)
        {
            if (!bypassChecks && IsClosed)
            {
                throw new BulkStorageException(String.Format("Cannot add item - BulkStorageManager '{0}' is closed.", Name));
            }
            // Example: with a limit of 10 and 10 items held, this add throws; with 9 held it
            // succeeds and reaches exactly 10.
            if (!bypassChecks && MaxAccumulatedItems > 0 && AccumulatedItemsCount >= MaxAccumulatedItems)
            {
                throw new BulkStorageException(String.Format("Cannot add item to BulkStorageManager '{1}' - maximum accumulated items limit of {0} has been reached.",
                                                             MaxAccumulatedItems, Name));
            }

            if (DuplicatesMode == DuplicatesHandlingMode.None)
            {
                AccumulatedItems.Enqueue(item);
                return true;
            }

            // Duplicates are found through the comparer, by equality rather than by reference.
            if (AccumulatedItemsDictionary.ContainsKey(item))
            {
                HandleDuplicate(item);
                return false;
            }

            // The queue keeps arrival order while the dictionary records which instance is current
            // for its key.
            AccumulatedItems.Enqueue(item);
            AccumulatedItemsDictionary.Add(item, item);
            return true;
        }

        private void HandleDuplicate(T item)
        {
            switch (DuplicatesMode)
            {
                // The new instance goes to the back of the queue and becomes current; its older
                // queue entry stays but is skipped at drain because it no longer matches the
                // dictionary.
                case DuplicatesHandlingMode.KeepLast:
                    AccumulatedItems.Enqueue(item);
                    AccumulatedItemsDictionary[item] = item;
                    break;
                case DuplicatesHandlingMode.Custom:
                    {
                        // The resolver receives the instance currently kept and the new one.
                        var first = AccumulatedItemsDictionary[item];
                        T resolved;
                        try
                        {
                            resolved = DuplicateItemsResolver(first, item);
                        }
                        catch (Exception e)
                        {
                            // The dictionary has not been touched yet, so a failing resolver
                            // leaves the accumulated items unchanged.
                            throw new BulkStorageException(String.Format("Cannot add item to BulkStorageManager '{0}' - an exception has been thrown by the DuplicateItemsResolver that was provided for this BulkStorageManager.", Name), e);
                        }
                        // Returning the current instance (reference comparison, since T is a
                        // class) leaves everything unchanged.
                        if (first == resolved)
                        {
                            break;
                        }
                        // Any other result must equal the key under the comparer, or the
                        // dictionary and queue would disagree. Returning the new item behaves like
                        // KeepLast.
                        if (!EqualityComparer.Equals(item, resolved))
                        {
                            throw new BulkStorageException(String.Format("Cannot add item to BulkStorageManager '{0}' - the resolved item returned by the DuplicateItemsResolver does not match in equality to the provided item.", Name));
                        }
                        AccumulatedItems.Enqueue(resolved);
                        AccumulatedItemsDictionary[item] = resolved;
                        break;
                    }
                // The new item is dropped; the first one keeps its place.
                case DuplicatesHandlingMode.KeepFirst:
                    break;
                default:
                    // None never reaches here, since AddItemInternal returns before checking for
                    // duplicates.
                    throw new ArgumentOutOfRangeException("DuplicateHandling");
            }
        }

        /// <summary>
        /// Called under m_SyncLock after at least one item was added.
        /// </summary>
        private void OnItemsAdded()
        {
            if (PeriodicPersistenceTimer.IsRunning)
            {
                if (LastPersistenceFailureTime != null) {
                    return; // not persisting until timer
                }
            }
            // PersistAsync does nothing if a persist task is already running or recovery is
            // active.
            if (ItemCountThresholdExceeded)
            {
                PersistAsync();
                return;
            }
            // Below the threshold, the running timer guarantees that the items are persisted
            // within ElapsedTimeThreshold.
            if (!PeriodicPersistenceTimer.IsRunning)
            {
                PeriodicPersistenceTimer.Start(ElapsedTimeThreshold);
            }
        }

        /// <summary>
        /// Runs on the timer's thread and takes the lock before touching any shared state.
        /// </summary>
        private void PeriodicPersistenceTimer_Elapsed(object sender, EventArgs e)
        {
            lock (m_SyncLock)
            {
                // A faulted task means an exception escaped its own catch; its handle is cleared
                // so that persistence can start again.
                if (PersistenceTask != null && PersistenceTask.IsFaulted)
                {
                    Logger.LogCriticalFormat(LogCategory.General,
                        "An unhandled exception has been thrown on the PersistanceTask of BulkStorageManager '{0}': {1}", Name,
                        PersistenceTask.Exception);
                    PersistenceTask = null;
                }
                if (PersistenceTask == null)
                {
                    PersistAsync();
                }
                else
                {
                    // A persist is still running, so the timer is restarted to check again one
                    // period later.
                    PeriodicPersistenceTimer.Start(ElapsedTimeThreshold);
                }
            }
        }

        private void PersistAsync()
        {
            lock (m_SyncLock)
            {
                // Starting nothing when a task is running, when nothing is held, or during
                // recovery keeps at most one writer at a time.
                if (PersistenceTask != null || AccumulatedItemsCount == 0 || RecoveryMode)
                {
                    Logger.LogDebugFormat(LogCategory.General, "Cannot persist bulk during recovery mode");
                    return;
                }
                
                // The handle is assigned before the lock is released. The task's own locked
                // sections therefore run only after PersistenceTask refers to it, which the Id
                // check in finally relies on.
                PersistenceTask = StartNewTask(() =>
                {
                    IEnumerable<T> items = null;
                    try
                    {
                        // Drains batch after batch while the count stays at or above the
                        // threshold. Example: threshold 1000, cap 500 and 1800 held: 500 are
                        // written, leaving 1300, which is still above the threshold, so 500 more
                        // are written, leaving 800; the loop stops and the timer takes those 800.
                        while (true)
                        {
                            Stopwatch sw = Stopwatch.StartNew();
                            // The batch is removed from accumulation here, so if Persist fails
                            // these items exist only in the items variable.
                            items = GetItemsToPersist();

                            // Runs outside the lock, so adders are not blocked while the storage
                            // is slow.
                            BulkStorage.Persist(items);

                            Logger.LogDebugFormat(LogCategory.General,
                                "Successfully persisted {0} items to storage {1} in {2} ({3} accumulated items remaining)",
                                items.Count(), Name, sw.Elapsed, AccumulatedItemsCount);
                            // Reset after each success so that the catch can tell a failure while
                            // taking a batch (null) from a failure while writing it.
                            items = null;
                            if (!ItemCountThresholdExceeded)
                            {
                                break;
                            }
                        }
                        lock (m_SyncLock)
                        {
                            LastPersistenceFailureTime = null;
                            PersistenceTask = null;
                            // in case of an error or some other event during persistence
                            if (!PeriodicPersistenceTimer.IsRunning && AccumulatedItemsCount > 0)
                            {
                                PeriodicPersistenceTimer.Start(ElapsedTimeThreshold);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        lock (m_SyncLock)
                        {
                            // The timestamp makes OnItemsAdded hold off while the timer runs.
                            LastPersistenceFailureTime = FastDateTime.Now;
                            if (items == null)
                            {
                                // The items was never dequeued => error in user code. Just log and try again until PeriodicPersist timer.
                                Logger.LogCriticalFormat(LogCategory.General, "Failed to retrieve the items to persist in BulkStorageManager '{0}': {1}", Name, ex);
                            }
                            else if (AllowRecovery)
                            {
                                // RecoveryMode blocks PersistAsync until recovery finishes with
                                // the failed batch.
                                RecoveryMode = true;
                                RecoverAsync(items, ex); // we're in async, it's safe going inside
                            }
                            else
                            {
                                // With recovery disabled, the failed batch is dropped, and the loss is logged.
                                Logger.LogCriticalFormat(LogCategory.General, "Recovery disabled for BulkStorage '{0}': {1} items could not be persisted and have been discarded: {2}", Name, items.Count(), ex);
                                items = null;
                            }
                        }
                    }
                    finally
                    {
                        // This task's handle is cleared on every path so that a later PersistAsync can start.
                        lock (m_SyncLock)
                        {
                            // Task.CurrentId is this task's Id, so the handle is cleared only if
                            // it still refers to this task and not to a newer one started after
                            // the success path released the lock.
                            if (PersistenceTask != null && PersistenceTask.Id == Task.CurrentId)
                            {
                                PersistenceTask = null;
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Called under m_SyncLock from the persist task's catch. The failed batch is copied into a
        /// queue, and the first chunk is half of it rounded up: 5 items give a chunk of 3.
        /// </summary>
        private void RecoverAsync(IEnumerable<T> items, Exception ex)
        {
            var itemsCount = items.Count();
            Logger.LogInfoFormat(RecoveryCategory, "Storage '{0}' Recovery: Recovery STARTED for {1} items. Exception: {2}", Name, itemsCount, ex);
            var recoveryItems = new Queue<T>(itemsCount);
            items.ForEach(recoveryItems.Enqueue);
            var recoveryChunkSize = (int)Math.Ceiling(itemsCount / 2.0);
            RecoveryTask = StartNewTask(() =>
            {
                Logger.LogDebugFormat(RecoveryCategory, "Starting Recovory for items first: {0}, last {1}", items.First(), items.Last());

                IEnumerable<T> itemsOneByOne = null;
                var recoveredCount = 0;
                
                // Example with items 1 to 5 where item 2 is bad: [1,2,3] fails, chunk 2; [1,2]
                // fails, chunk 1; [1] succeeds, chunk 4; [2,3,4,5] fails, chunk 2; [2,3] fails,
                // chunk 1; [2] fails and is dropped, chunk 3; [3,4,5] succeeds. 4 are recovered
                // and 1 is not.
                while (recoveryItems.Count > 0)
                {
                    try
                    {
                        itemsOneByOne = recoveryItems.DequeueRange(recoveryChunkSize);
                        BulkStorage.Persist(itemsOneByOne);
                        recoveredCount += itemsOneByOne.Count();

                        Logger.LogInfoFormat(RecoveryCategory, "Storage '{0}' Recovery: Persist succeeded for {1} item{2}. (Total {3}/{4} items)", 
                            Name, itemsOneByOne.Count(), itemsOneByOne.Count() > 1 ? "s" : "", recoveredCount, itemsCount);
                        // After a success, the next attempt tries everything that remains in one
                        // call.
                        recoveryChunkSize = recoveryItems.Count;
                    }
                    catch (Exception recoveryException)
                    {
                        if (itemsOneByOne == null)
                        {
                            Logger.LogCriticalFormat(RecoveryCategory, "Storage '{0}' Recovery: Failed to retrieve the items to persist: {1}", Name, recoveryException.Message);
                        }
                        else if (itemsOneByOne.Count() == 1)
                        {
                            Logger.LogErrorFormat(RecoveryCategory, "Storage '{0}' Recovery: Found an invalid item: [{1}]. This item is removed from bulk. Exception: {2}",
                                                  Name, string.Join(", ", itemsOneByOne.First().EnumerateProperties()), recoveryException);
                            // The single failing item has already been taken out, so moving on
                            // drops it.
                            recoveryChunkSize = recoveryItems.Count; // no need to spend more time on this item
                            // Removed invalid item from queue, recovered
                        }
                        else
                        {
                            Logger.LogInfoFormat(RecoveryCategory, "Storage '{0}' Recovery: Failed to persist {1} items.", Name, recoveryChunkSize);
                            
                            // Rebuilds the queue with the failed chunk in front, so the original
                            // order is kept for the smaller retries.
                            var currentRecoveryBunch = recoveryItems;
                            recoveryItems = new Queue<T>(itemsOneByOne.Count() + currentRecoveryBunch.Count);
                            itemsOneByOne.Concat(currentRecoveryBunch).ForEach(recoveryItems.Enqueue);
                            
                            recoveryChunkSize = (int)Math.Ceiling(itemsOneByOne.Count() / 2.0);
                        }
                    }
                }

                // RecoveryMode is cleared before PersistAsync runs, otherwise that call would be
                // refused.
                lock (m_SyncLock)
                {
                    RecoveryMode = false;
                }
                // Counts the single items dropped along the way.
                var notRecovered = itemsCount - recoveredCount;

                Logger.LogInfoFormat(RecoveryCategory, "Storage '{0}' Recovery: Recovery COMPLETED. {1} invalid item{2} not persisted.", Name, notRecovered, notRecovered > 1 ? "s were" : " was");

                // Resumes normal persistence for anything added during recovery, which
                // RecoveryMode had held back.
                PersistAsync();
            });
        }

        private Task StartNewTask(Action action)
        {
            // Task.Factory.StartNew runs the action on the current task scheduler.
            return Task.Factory.StartNew(action);
        }

        private IEnumerable<T> GetItemsToPersist()
        {
            // Holds for each call: PersistAsync checks for a non-zero count, and the loop repeats
            // only when the count is at or above a threshold of at least 1.
            SOLRINEXContract.Requires(AccumulatedItemsCount > 0);
            lock (m_SyncLock)
            {
                IEnumerable<T> items;
                // Fast path: with no duplicate handling and no cap to enforce, the whole queue is
                // handed over and replaced with a new one, with no copying.
                if (DuplicatesMode == DuplicatesHandlingMode.None && (MaxItemsPerPersistence == 0 || AccumulatedItemsCount <= MaxItemsPerPersistence))
                {
                    items = AccumulatedItems;
                    AccumulatedItems = new Queue<T>();
                }
                else
                {
                    var itemsToReturn = new List<T>(MaxItemsPerPersistence == 0 ? AccumulatedItemsCount : MaxItemsPerPersistence);
                    // Stops at the cap or once the dictionary count shows that every current item
                    // has been taken, so superseded queue entries do not count toward the cap.
                    while ((itemsToReturn.Count < MaxItemsPerPersistence || MaxItemsPerPersistence == 0) && AccumulatedItemsCount > 0)
                    {
                        var item = AccumulatedItems.Dequeue();
                        if (DuplicatesMode == DuplicatesHandlingMode.None)
                        {
                            itemsToReturn.Add(item);
                        }
                        else
                        {
                            T currentItem;
                            // Reference comparison takes only the instance current for its key.
                            // Removing the key makes later entries for it fail the lookup. Example
                            // under KeepLast: queue [A1,B,A2] with A mapped to A2 drains to
                            // [B,A2].
                            if (AccumulatedItemsDictionary.TryGetValue(item, out currentItem) && item == currentItem)
                            {
                                AccumulatedItemsDictionary.Remove(item);
                                itemsToReturn.Add(item);
                            }
                        }
                    }
                    items = itemsToReturn;
                }
                // Once everything is drained the timer stops; the next add starts it again through
                // OnItemsAdded.
                if (AccumulatedItemsCount == 0)
                {
                    PeriodicPersistenceTimer.Stop();
                }
                return items;
            }
        }

        #endregion Private Methods
    }
}
