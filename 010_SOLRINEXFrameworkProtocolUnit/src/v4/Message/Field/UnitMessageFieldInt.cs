/*
 * Keeps a 32-bit integer as eight uppercase hex characters. IntToString and GetValue are inverses
 * of each other, and negative values are written in two's complement.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class UnitMessageFieldInt : UnitMessageFieldString
    {
        #region Constants

        private const short SIZE = 8;

        public UnitMessageFieldInt(string sName) : this(sName, 0)
        {

        }

        public UnitMessageFieldInt(string sName, int iValue)
            : base(sName, SIZE, IntToString(iValue))
        {
        }

        #endregion
        #region Class Methods

        protected static string IntToString(int iVal)
        {
            return string.Format("{0:X8}", iVal);
        }


        #endregion


        public override object GetValue()
        {
            // Convert.ToInt32 with base 16 reads the text as two's complement, so "FFFFFFFF"
            // returns -1, which matches how IntToString writes -1.
            return Convert.ToInt32((string)base.GetValue(), 16);
        }


        public void SetValue(int iValue)
        {
            base.SetValue(IntToString(iValue), false);
        }
    }
}
