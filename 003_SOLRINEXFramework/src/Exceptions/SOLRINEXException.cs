/*
 * Base exception for the framework; its three constructors pass straight to System.Exception and
 * add no state.
 */
using System;

namespace SOLRINEX.Framework.Exceptions
{
    public class SOLRINEXException : Exception
    {
        public SOLRINEXException()
        {
        }

        public SOLRINEXException(string sMsg)
            : base(sMsg)
        {
        }

        public SOLRINEXException(string sMsg, Exception eInner)
            : base(sMsg, eInner)
        {
        }
    }
}
