/*
 * Defines a fixed prefix field built from a static byte table, and SIZE matches the number of
 * bytes in that table. The only constructor takes no value, so every instance starts from the same
 * table.
 */
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class EnforaPrefixField : MessageFieldBuffer
    {
        #region Constants

        public const int SIZE = 17;
        private const string NAME = "EnforaPrefix";
        private static readonly byte[] Buffer = new byte[] { 0x00, 0x01, 0x04, 0x00, 0x61, 0x74, 0x24, 0x6D, 0x73, 0x67, 0x73, 0x6E, 0x64, 0x3D, 0x30, 0x2C, 0x22};

        #endregion
        #region Constructor

        public EnforaPrefixField()
            : base(NAME, Buffer, SIZE)
        {

        }

        #endregion
    }
}
