/*
 * Reads the fixed header fields of a version 6 unit-to-host frame from a raw byte buffer: a 4-byte
 * unit ID at offset 3, a 2-byte data length at offset 7 and a 1-byte command ID at offset 9, with
 * the multi-byte fields in big-endian order. Each extractor checks the buffer length before
 * reading and throws a protocol exception when the buffer is too short, and the frame length is
 * derived from the data length field.
 */
using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages
{
    internal abstract class BaseU2HMessages : Unit.Messages.BaseU2HMessages
    {
        private const int FIELD_OFFSET_UNIT_ID       = 3;
        private const int FIELD_OFFSET_DATA_LENGTH = 7;
        private const int FIELD_OFFSET_COMMAND_ID = 9;
        private const int FIELD_SIZE_UNIT_ID = 4;
        private const int FIELD_SIZE_DATA_LENGTH = 2;
        private const short MESSAGE_CONSTANT_SIZE = 10;

        /// <summary>
        /// Ties every message set built on this class to major version 6.
        /// </summary>
        protected BaseU2HMessages() : base(MajorVersionType.mj_6)
        { 
        }

        public IU2HCommand this[byte cmdId]
        {
            get { return (IU2HCommand) base[cmdId]; }
        }

        public override uint ExtractUnitId(byte[] buffer)
        {
            // Offset 3 plus 4 bytes ends at 7, so a 7-byte buffer is the shortest one accepted.
            if (buffer.Length < FIELD_OFFSET_DATA_LENGTH) 
                throw new Base.Interface.Exceptions.SOLRINEXProtocolException("Buffer is not long enough to contain a Unit ID.", buffer);
            var bUnitId = new byte[FIELD_SIZE_UNIT_ID];
            Array.Copy(buffer, FIELD_OFFSET_UNIT_ID, bUnitId, 0, FIELD_SIZE_UNIT_ID);
            // The bytes arrive most significant first; reversing them lets BitConverter read them
            // on a little-endian host.
            Array.Reverse(bUnitId);
            return BitConverter.ToUInt32(bUnitId, 0);
        }

        public override byte ExtractCommandId(byte[] buffer)
        {
            // Index 9 is only present when the buffer holds at least 10 bytes.
            if (buffer.Length <= FIELD_OFFSET_COMMAND_ID) throw new Base.Interface.Exceptions.SOLRINEXProtocolException("Buffer is not long enough to contain a Command ID.", buffer);
            return buffer[FIELD_OFFSET_COMMAND_ID];
        }

        public override short ExtractDataLength(byte[] buffer)
        {
            if (buffer.Length < FIELD_OFFSET_COMMAND_ID) throw new Base.Interface.Exceptions.SOLRINEXProtocolException("Buffer is not long enough to contain a Data Length field.", buffer);
            var bDataLength = new byte[FIELD_SIZE_DATA_LENGTH];
            Array.Copy(buffer, FIELD_OFFSET_DATA_LENGTH, bDataLength, 0, FIELD_SIZE_DATA_LENGTH);
            Array.Reverse(bDataLength);
            return BitConverter.ToInt16(bDataLength,0);
        }

        public override short ExtractBufferLength(byte[] buffer)
        {
            var iDataLength = ExtractDataLength(buffer);
            // Adds the 10 bytes that the length field does not count, so a data length of 25 gives
            // 35.
            var iRb = (short) (iDataLength + MESSAGE_CONSTANT_SIZE);
                
            return iRb;
        }
    }
}
