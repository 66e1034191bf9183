/*
 * Carries the data length as one byte written as two hex characters; for example, 20 becomes "14",
 * and the default is 0.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class LengthField : UnitMessageFieldByte
    {
        #region Constants

        public const string NAME = "DataLength";

        #endregion
        #region Constructor

        public LengthField() : this(0)
        {

        }

        public LengthField(byte length)
            : base(NAME, length)
        {

        }

        #endregion
    }
}
