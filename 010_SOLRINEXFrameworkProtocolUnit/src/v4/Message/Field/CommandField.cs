/*
 * Names a command byte field stored as two uppercase hex characters; the parameterless constructor
 * leaves the value at 0, which is stored as "00".
 */
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class CommandField : UnitMessageFieldByte
    {
        #region Constants

        public const string NAME = "Command";
        #endregion
        #region Constructor

        public CommandField() : base(NAME)
        {

        }

        public CommandField(byte cmd)
            : base(NAME, cmd)
        {

        }

        #endregion
    }
}
