/*
 * Single-byte message field named "Command"; the no-argument constructor leaves it at zero through
 * the byte base.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class CommandField : UnitMessageFieldByte
    {
        public const string NAME = "Command";

        public CommandField() : base(NAME)
        {
        }

        public CommandField(byte cmd) : base(NAME, cmd)
        {
        }
    }
}
