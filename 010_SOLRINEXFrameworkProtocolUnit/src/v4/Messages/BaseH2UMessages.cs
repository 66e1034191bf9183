using System;
using System.Text;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages
{
    /// <summary>
    /// v4 H2U table base: reads the envelope of an ASCII frame ("#DU", command at offset 3 and
    /// data length at 5 as two hex characters each, data, two-character checksum). The frame
    /// carries no unit id.
    /// </summary>
    public abstract class BaseH2UMessages : Unit.Messages.BaseH2UMessages
    {
        private const int FIELD_OFFSET_COMMAND_ID = 3;
        private const int FIELD_OFFSET_DATA_LENGTH = 5;
        private const int FIELD_SIZE_HEX_BYTE = 2;
        private const short MESSAGE_ENVELOPE_SIZE = 9;

        internal BaseH2UMessages(IUnitParameters unitParameters)
            : base(MajorVersionType.V4, unitParameters)
        {
        }

        public override byte ExtractCommandId(byte[] buffer)
        {
            return Convert.ToByte(Encoding.ASCII.GetString(buffer, FIELD_OFFSET_COMMAND_ID, FIELD_SIZE_HEX_BYTE), 16);
        }

        public override uint ExtractUnitId(byte[] buffer)
        {
            return 0;
        }

        public override short ExtractDataLength(byte[] buffer)
        {
            return Convert.ToByte(Encoding.ASCII.GetString(buffer, FIELD_OFFSET_DATA_LENGTH, FIELD_SIZE_HEX_BYTE), 16);
        }

        public override short ExtractBufferLength(byte[] buffer)
        {
            return (short)(ExtractDataLength(buffer) + MESSAGE_ENVELOPE_SIZE);
        }
    }
}
