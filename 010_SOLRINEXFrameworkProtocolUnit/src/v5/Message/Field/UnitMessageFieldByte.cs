/*
 * Single-byte message fields for the v5 unit protocol: UnitMessageFieldByte starts at 0x00 when no
 * value is given, and ChecksumField and CommandField only fix the field name, with no byte
 * reordering since one byte has no order.
 */
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class UnitMessageFieldByte : MessageFieldByte
    {
        public UnitMessageFieldByte(string sName)
            : this(sName, 0x00)
        {
        }

        public UnitMessageFieldByte(string sName, byte byValue)
            : base(sName, byValue)
        {
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class ChecksumField : UnitMessageFieldByte
    {
        public const string NAME = "Checksum";

        public ChecksumField()
            : this(0x00)
        {
        }

        public ChecksumField(byte byChecksum)
            : base(NAME, byChecksum)
        {
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class CommandField : UnitMessageFieldByte
    {
        public const string NAME = "Command";

        /// <summary>
        /// Takes the one-argument base constructor, which fills in 0x00.
        /// </summary>
        public CommandField()
            : base(NAME)
        {
        }

        public CommandField(byte cmd)
            : base(NAME, cmd)
        {
        }
    }
}
