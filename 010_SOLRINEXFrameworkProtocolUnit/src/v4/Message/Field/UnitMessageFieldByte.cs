/*
 * Base class for one-byte fields. The value is kept as two uppercase hex characters, written by
 * ByteToString and parsed back in base 16 by GetValue, so 200 is stored as "C8". The checksum,
 * command, length and signed-byte fields build on this text form.
 */
#region Using

using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class UnitMessageFieldByte : UnitMessageFieldString
    {
        #region Constants

        public UnitMessageFieldByte(string sName) : this(sName, 0)
        {
        }


        public UnitMessageFieldByte(string sName, byte byValue)
            : base(sName, SIZE, ByteToString(byValue))
        {
        }

        public const short SIZE = 2;

        #endregion
        #region Class Methods

        protected static string ByteToString(byte byVal)
        {
            return string.Format("{0:X2}", byVal);
        }


        #endregion


        public override object GetValue()
        {
            return Convert.ToByte((string)base.GetValue(), 16);
        }


        public void SetValue(byte byValue)
        {
            // Writing goes through ByteToString, so the stored text always has the two-digit hex
            // form that GetValue expects.
            base.SetValue(ByteToString(byValue), false);
        }
    }
}
