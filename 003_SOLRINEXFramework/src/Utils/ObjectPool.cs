using System;
using System.Collections.Generic;
using System.Threading;

namespace SOLRINEX.Framework.Utils
{
	/// <summary>
	/// A bounded queue of reusable instances. When the pool is empty, the instance comes from
	/// CreateNewInstance.
	/// </summary>
	public class ObjectPool : IObjectPool
	{
		#region Constants

		private const int DEFAULT_MAX_COUNT = 100;

		#endregion Constants

		#region ctor

		public ObjectPool()
			: this(DEFAULT_MAX_COUNT)
		{
		}

		private readonly Queue<IObjectPoolInstance> m_qContainer = null;

		public ObjectPool(int iMaxCount)
		{
			m_qContainer = new Queue<IObjectPoolInstance>();
			MaxCount = iMaxCount;
		}

		#endregion ctor

		#region Methods

		/// <summary>
		/// Deposits an Object in the pool.
		/// </summary>
		/// <returns>
		/// Returns Ture if the object is successfully returned to the pooled list, 
		/// false otherwise. (e.g: The pool reached it's capacity) 
		/// </returns>
		public bool Deposit(ref IObjectPoolInstance obj)
		{
			bool bIsDeposited = false;			
			if(obj == null)
				throw new ArgumentNullException("obj");

            bool acquiredLock = false;
			try
			{
				// The queue itself is used as the lock, so a subclass that locks Container takes
				// part in the same locking.
				Monitor.Enter(Container, ref acquiredLock);
				if(Count < MaxCount)
				{
					Container.Enqueue(obj);
					bIsDeposited = true;
				}
			}
			finally
			{
				if (acquiredLock)
					Monitor.Exit(Container);
			}

			// Runs outside the lock and even when the pool was full and the object was not kept.
			obj.OnDeposit();
			obj = null; //Prevent the object from using and accessing the pool object after it is depoisted.
			return bIsDeposited;
		}

		/// <summary>
		/// Withdraws an object from the pool
		/// </summary>
		public IObjectPoolInstance Withdraw()
		{
			IObjectPoolInstance obj = null;

            bool acquiredLock = false;
			try
			{
				Monitor.Enter(Container, ref acquiredLock);
				if(Count > 0)
					obj = Container.Dequeue(); //Remove the object from the container
			}
			finally
			{
				if (acquiredLock)
					Monitor.Exit(Container);
			}

			if(obj != null)
				obj.OnWithdraw();
			else
				obj = CreateNewInstance();

			return obj;
		}

		public void Clear()
		{
			bool acquiredLock = false;
			try
			{
				Monitor.Enter(Container, ref acquiredLock);
				Container.Clear();
			}
			finally
			{
				if (acquiredLock)
					Monitor.Exit(Container);
			}
		}

		#endregion Methods

		#region Properties

		public int Count
		{
			get { return Container.Count; }
		}

		public int MaxCount { get; set; }

		protected Queue<IObjectPoolInstance> Container
		{
			get { return m_qContainer; }
		}

		#endregion Properties

		#region Protected Methods

		protected virtual IObjectPoolInstance CreateNewInstance()
		{
			return null;
		}

		#endregion Protected Methods
	}
}
