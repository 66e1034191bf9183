/*
 * Defines a one-byte field that is created with the POSIX constant as its value; no constructor
 * accepts a different value.
 */
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class EnforaPosixField : MessageFieldByte
    {
        #region Constants

        public const string NAME = "EnforaPosix";
        private const byte POSIX = 34;

        #endregion
        #region Constructor

        public EnforaPosixField()
            : base(NAME, POSIX)
        {

        }

        #endregion
    }
}
