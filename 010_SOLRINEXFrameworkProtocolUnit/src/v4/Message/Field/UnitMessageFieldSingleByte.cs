/*
 * Holds a single byte as a hexadecimal text field of size 1. The byte is turned into text on
 * construction and in SetValue, and GetValue parses that text back into a byte.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class UnitMessageFieldSingleByte : UnitMessageFieldString
    {
        public UnitMessageFieldSingleByte(string sName)
            : this(sName, 0x00)
        {

        }

        public const short SIZE = 1;

        public UnitMessageFieldSingleByte(string sName, byte byValue)
            : base(sName, SIZE, ByteToString(byValue))
        {
        }

        protected static string ByteToString(byte byVal)
        {
            // Gives uppercase hex with no padding: 10 becomes "A" and 255 becomes "FF".
            return string.Format("{0:X}", byVal);
        }

        public override object GetValue()
        {
            return Convert.ToByte((string)base.GetValue(), 16);
        }

        public void SetValue(byte byValue)
        {
            base.SetValue(ByteToString(byValue), false);
        }
    }
}
