using System;

namespace SOLRINEX.Framework.Exceptions
{
    /// <summary>
    /// Exception thrown by QThread or derived classes
    /// </summary>
    public class QThreadException : SOLRINEXException
    {
        /// <summary>
        /// Always carries a message, as there is no parameterless constructor.
        /// </summary>
        public QThreadException(string sMsg) : base(sMsg)
        {
        }

        public QThreadException(string sMsg, Exception eInner) : base(sMsg, eInner)
        {
        }
    }
}
