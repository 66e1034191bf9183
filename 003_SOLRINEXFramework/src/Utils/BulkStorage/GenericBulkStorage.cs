using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLRINEX.Framework.Utils.BulkStorage
{
    /// <summary>
    /// Provides an implementation of IBulkStorage that invokes a specified method to handle persistence of accumulated items.
    /// It is up to the method invoked to handle the expectations of the bulk storage, ie the newly added items in such a way
    /// that a successfully persisted item is not reported to the caller as failed and vice versa.
    /// </summary>
    /// <typeparam name="T"> </typeparam>
    public class GenericBulkStorage<T> : IBulkStorage<T>
    {
        #region Properties

        public TimeSpan PersistenceTimeout { get; set; }
        private Action<IEnumerable<T>, TimeSpan> PersistAction { get; set; }
        #endregion Properties

        #region Construction

        /// <summary>
        /// Constructs a new GenericBulkStorage that will call 'persistAction' to handle persistence.
        /// 
        /// Pre-conditions: 'persistAction' must not be null.
        /// 
        /// Post-conditions: None
        /// </summary>
        public GenericBulkStorage(Action<IEnumerable<T>> persistAction)
        {
            SOLRINEXContract.Requires(persistAction != null);
            // Adapter for callers that ignore the timeout. The timeout is passed in and discarded.
            PersistAction = (items, timeout) => persistAction(items);
        }

        public GenericBulkStorage(Action<IEnumerable<T>, TimeSpan> persistAction)
        {
            SOLRINEXContract.Requires(persistAction != null);
            PersistAction = persistAction;
        }

        #endregion Construction

        #region Interface Methods

        /// <summary>
        /// The timeout is read on each call, so a value set after construction, such as one from
        /// BulkStorageManager configuration, applies to the next batch.
        /// </summary>
        public void Persist(IEnumerable<T> items)
        {
            SOLRINEXContract.Requires(items.All(i => i != null));
            PersistAction(items, PersistenceTimeout);
        }

        #endregion Interface Methods

        /// <summary>
        /// Nothing to release. The manager closes and flushes before disposing the storage.
        /// </summary>
        public void Dispose()
        {
            // There is no need to explicitly clean the Accumulated Items here, BulkStorageManager will Close() us first
        }
    }
}
