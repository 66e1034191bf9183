/*
 * Single-byte message field named "Checksum", holding zero unless it is built with a value.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class ChecksumField : UnitMessageFieldByte
    {
        public const string NAME = "Checksum";

        public ChecksumField() : this(0) { }
        public ChecksumField(byte byChecksum) : base(NAME, byChecksum)
        {
        }
    }
}
