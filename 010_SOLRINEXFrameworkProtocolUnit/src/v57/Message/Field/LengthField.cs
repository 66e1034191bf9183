/*
 * Two-byte field named "DataLength" whose short value goes through the reversed-byte short base,
 * starting at zero.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class LengthField : UnitMessageFieldShort
    {
        public const string NAME = "DataLength";

        public LengthField() : this(0)
        {
        }

        public LengthField(short length) : base(NAME, length)
        {
        }
    }
}
