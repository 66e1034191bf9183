using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;

namespace SOLRINEX.Framework.Utils.BulkStorage
{
    /// <summary>
    /// Defines the requirements that are necessary to participate in providing persistence services via the
    /// BulkStorageManager.
    /// </summary>
    /// <typeparam name="T"> </typeparam>
    public interface IBulkStorage<in T> : IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the maximum time that can be spent on persisting the items (an implementation that
        /// cannot guarantee a timeout should log accordingly).
        /// </summary>
        TimeSpan PersistenceTimeout { set; }

        #endregion

        #region Methods

        /// <summary>
        /// Persists the specified items - any failure to persist any of the items should result in the entire
        /// operation being deemed to have failed, so that the caller will report an appropriate failure.
        /// </summary>
        /// <param name="items"></param>
        void Persist(IEnumerable<T> items);

        #endregion
    }

    /// <summary>
    /// Contract class holding the preconditions for every IBulkStorage implementation. Its members
    /// only check arguments and never store anything.
    /// </summary>
    [ContractClassFor(typeof(IBulkStorage<>))]
    internal abstract class ContractForIBulkStorage<T> : IBulkStorage<T>
    {
        #region Properties

        public TimeSpan PersistenceTimeout
        {
            // The timeout must be zero or positive.
            set { SOLRINEXContract.Requires(value >= TimeSpan.Zero); }
        }

        #endregion Properties

        #region Interface Methods

        public void Persist(IEnumerable<T> items)
        {
            SOLRINEXContract.Requires(items != null);
            SOLRINEXContract.Requires(items.All(i => i != null));
        }

        #endregion Interface Methods

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// None keeps items in the queue alone. Every other mode also keeps a dictionary keyed by the
    /// EqualityComparer.
    /// </summary>
    public enum DuplicatesHandlingMode
    {
        /// <summary>
        /// Accumulated items are stored without checking if there are any duplicates
        /// </summary>
        None,
        /// <summary>
        /// When an item is received, if an item that is equal in value already exists in the AccumulatedItems, the new item is
        /// discarded and the existing one is kept
        /// </summary>
        KeepFirst,
        /// <summary>
        /// When an item is received, if an item that is equal in value already exists in the AccumulatedItems, the existing item
        /// is discarded and the new one is kept
        /// </summary>
        KeepLast,
        /// <summary>
        /// When an item is received, if an item that is equal in value already exists in the AccumulatedItems, the 2 items are passed
        /// to the DuplicateItemsResolver from the BulkStorageManager constructor to determine which one should be kept.
        /// </summary>
        Custom
    }
}
