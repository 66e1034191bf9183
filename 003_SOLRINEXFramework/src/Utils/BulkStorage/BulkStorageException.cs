using System;
using SOLRINEX.Framework.Exceptions;

namespace SOLRINEX.Framework.Utils.BulkStorage
{
    /// <summary>
    /// Exception thrown by BulkStorageManager when items cannot be added.
    /// </summary>
    public class BulkStorageException : SOLRINEXException
    {
        public BulkStorageException(string sMsg) : base(sMsg)
        {
        }

        public BulkStorageException(string sMsg, Exception eInner) : base(sMsg, eInner)
        {
        }
    }
}
