/*
 * Base class for the dispose pattern. Whichever runs first, Dispose() or the finalizer, sets
 * IsDisposed under a lock, and only that caller calls Dispose(bool): true from Dispose(), false
 * from the finalizer.
 */
using System;

namespace SOLRINEX.Framework.Utils
{
    public abstract class Disposable : IDisposable
    {
        protected bool IsDisposed { get; private set; }

        private readonly object m_oDisposeLock = new object();

        protected abstract void Dispose(bool disposing);

        public void Dispose()
        {
            lock (m_oDisposeLock)
            {
                if (IsDisposed)
                {
                    return;
                }

                IsDisposed = true;
            }

            Dispose(true);

            // After an explicit dispose the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        ~Disposable()
        {
            lock (m_oDisposeLock)
            {
                if (IsDisposed)
                {
                    return;
                }

                IsDisposed = true;
            }

            Dispose(false);
        }
    }
}
