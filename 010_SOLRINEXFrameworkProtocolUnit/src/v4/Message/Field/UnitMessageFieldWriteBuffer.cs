/*
 * Stores a byte array as a hex string field whose declared size is two characters per byte. A null
 * array becomes an empty value of size 0.
 */
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class UnitMessageFieldWriteBuffer : MessageFieldString
    {
        public UnitMessageFieldWriteBuffer(string sName)
            : this(sName, null)
        {

        }

        public UnitMessageFieldWriteBuffer(string sName, byte[] value)
            : base(sName, (short)(value == null ? 0 : value.Length*2), ByteArrayToString(value), false)
        {
        }

        protected static string ByteArrayToString(byte[] val)
        {
            string toRet = string.Empty;
            if (val == null)
            {
                return toRet;
            }

            foreach (var item in val)
            {
                // Writing two uppercase digits per byte keeps the text length at Length*2: {0x0A,
                // 0xFF} becomes "0AFF", size 4.
                toRet += string.Format("{0:X2}", item);
            }

            return toRet;
        }

        public override void SetValue(byte[] value)
        {
            base.SetValue(ByteArrayToString(value), false);
        }
    }
}
