/*
 * Keeps a 64-bit integer as sixteen uppercase hex characters, written by LongToString and parsed
 * back by GetValue; negative values are written in two's complement.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class UnitMessageFieldLong : UnitMessageFieldString
    {
        #region Constants

        private const short SIZE = 16;

        public UnitMessageFieldLong(string sName) : this(sName, 0)
        {

        }

        public UnitMessageFieldLong(string sName, long lValue)
            : base(sName, SIZE, LongToString(lValue))
        {
        }

        #endregion
        #region Class Methods

        protected static string LongToString(long lVal)
        {
            return string.Format("{0:X16}", lVal);
        }


        #endregion


        public override object GetValue()
        {
            // Base-16 parsing treats the text as two's complement, so sixteen F characters give
            // -1, the same value that LongToString writes for -1.
            return Convert.ToInt64((string)base.GetValue(), 16);
        }


        public void SetValue(long lValue)
        {
            base.SetValue(LongToString(lValue), false);
        }
    }
}
