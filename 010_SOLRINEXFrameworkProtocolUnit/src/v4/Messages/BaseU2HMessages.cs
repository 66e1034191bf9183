using System;
using System.Text;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages
{
    /// <summary>
    /// v4 U2H table base: reads the envelope of an ASCII frame ("#DU", unit id as six decimal
    /// characters at offset 3, command at 9 and data length at 11 as two hex characters each,
    /// data, two-character checksum).
    /// </summary>
    public abstract class BaseU2HMessages : Unit.Messages.BaseU2HMessages
    {
        private const int FIELD_OFFSET_UNIT_ID = 3;
        private const int FIELD_OFFSET_COMMAND_ID = 9;
        private const int FIELD_OFFSET_DATA_LENGTH = 11;
        private const int FIELD_SIZE_UNIT_ID = 6;
        private const int FIELD_SIZE_HEX_BYTE = 2;
        private const short MESSAGE_CONSTANT_SIZE = 15;

        protected BaseU2HMessages()
            : base(MajorVersionType.V4)
        {
        }

        public override uint ExtractUnitId(byte[] buffer)
        {
            return Convert.ToUInt32(Encoding.ASCII.GetString(buffer, FIELD_OFFSET_UNIT_ID, FIELD_SIZE_UNIT_ID));
        }

        public override byte ExtractCommandId(byte[] buffer)
        {
            return Convert.ToByte(Encoding.ASCII.GetString(buffer, FIELD_OFFSET_COMMAND_ID, FIELD_SIZE_HEX_BYTE), 16);
        }

        public override short ExtractDataLength(byte[] buffer)
        {
            return Convert.ToByte(Encoding.ASCII.GetString(buffer, FIELD_OFFSET_DATA_LENGTH, FIELD_SIZE_HEX_BYTE), 16);
        }

        public override short ExtractBufferLength(byte[] buffer)
        {
            return (short)(ExtractDataLength(buffer) + MESSAGE_CONSTANT_SIZE);
        }
    }
}
