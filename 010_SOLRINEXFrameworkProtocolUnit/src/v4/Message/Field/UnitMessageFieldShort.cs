/*
 * Keeps a 16-bit integer as four uppercase hex characters; ShortToString writes the text and
 * GetValue parses it back in base 16.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class UnitMessageFieldShort : UnitMessageFieldString
    {
        #region Constructor

        #region Constants

        private const short SIZE = 4;


        public UnitMessageFieldShort(string sName) : this(sName, 0)
        {

        }

        public UnitMessageFieldShort(string sName, short shValue)
            : base(sName, SIZE, ShortToString(shValue))
        {
        }

        #endregion

        #endregion
        #region Class Methods

        public override object GetValue()
        {
            // Parsing as two's complement returns negative values intact: ShortToString writes -1
            // as "FFFF", and this line reads "FFFF" back as -1.
            return Convert.ToInt16((string)base.GetValue(), 16);
        }


        public void SetValue(short shValue)
        {
            base.SetValue(ShortToString(shValue), false);
        }


        protected static string ShortToString(short byVal)
        {
            // X4 always yields four digits for a short, so 300 becomes "012C".
            return string.Format("{0:X4}", byVal);
        }

        #endregion
    }
}
