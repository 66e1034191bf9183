/*
 * Reads v5 frame header fields straight from a raw byte buffer: the command id is the byte at
 * index 5, the data length is a 16-bit value at indexes 3 and 4, and the total frame length is
 * that length plus a 6-byte envelope. No unit id is read, and that extraction returns 0.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages
{
    using System;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

    public abstract class BaseH2UMessages : SOLRINEX.Framework.Protocol.Unit.Messages.BaseH2UMessages
    {
        private const int FIELD_OFFSET_COMMAND_ID = 5;
        private const int FIELD_OFFSET_DATA_LENGTH = 3;
        private const int FIELD_SIZE_DATA_LENGTH = 2;
        private const short MESSAGE_ENVELOPE_SIZE = 6;
        
        protected const string FMT_INSUFFICIENT_NUMBER_OF_PARAMETERS =
            "Message '{0}' cannot be created. Insufficient number of parameters provided, expected {1}, provided {2}.";

        internal BaseH2UMessages(IUnitParameters unitParameters)
            : base(MajorVersionType.V5, unitParameters)
        {
        }

        public override byte ExtractCommandId(byte[] buffer)
        {
            return buffer[FIELD_OFFSET_COMMAND_ID];
        }

        public override uint ExtractUnitId(byte[] buffer)
        {
            return 0;
        }

        public override short ExtractDataLength(byte[] buffer)
        {
            var dataLengthArray = new byte[FIELD_SIZE_DATA_LENGTH];
            Array.Copy(buffer, FIELD_OFFSET_DATA_LENGTH, dataLengthArray, 0, FIELD_SIZE_DATA_LENGTH);
            // The wire holds the length high byte first, and reversing gives the low-first order
            // BitConverter reads on a little-endian machine, so bytes 0x01 0x2C yield 300.
            Array.Reverse(dataLengthArray);
            return BitConverter.ToInt16(dataLengthArray, 0);
        }

        public override short ExtractBufferLength(byte[] buffer)
        {
            var dataLength = ExtractDataLength(buffer);
            // For example, a data length of 300 gives a buffer length of 306.
            return (short)(dataLength + MESSAGE_ENVELOPE_SIZE);
        }
    }
}
