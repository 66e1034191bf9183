/*
 * Exception for thread-container errors, derived from SOLRINEXException so that a catch of the
 * base type also handles it.
 */
using System;

namespace SOLRINEX.Framework.Exceptions
{
    /// <summary>
    /// Exception thrown by ThreadContainer
    /// </summary>
    public class QThreadContainerException : SOLRINEXException
    {
        public QThreadContainerException(string sMsg) : base(sMsg)
        {
        }

        public QThreadContainerException(string sMsg, Exception eInner) : base(sMsg,
                                                                                   eInner)
        {
        }
    }
}
