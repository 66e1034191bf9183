/*
 * Reads the fixed header of a unit-to-host frame from its raw bytes: the unit id, the data length,
 * the command id and, from the data length, the whole frame length. Multi-byte fields are
 * big-endian in the buffer and are reversed before BitConverter reads them. ExtractBufferLength
 * builds on ExtractDataLength, so a reader can learn the full frame size once the header bytes
 * have arrived.
 */
using System;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages
{
    /// <summary>
    /// U2H messages for protocol V1.0.
    /// </summary>
    internal abstract class BaseU2HMessages : Unit.Messages.BaseU2HMessages
    {
        //Indexes of the unit id fields in the message bytes.
        private const int FIELD_OFFSET_UNIT_ID = 3;
        private const int FIELD_OFFSET_DATA_LENGTH = 7;
        private const int FIELD_OFFSET_COMMAND_ID = 9;

        //Lengths (bytes) of the different fields in the U2H message.
        private const int FIELD_SIZE_UNIT_ID = 4;
        private const int FIELD_SIZE_DATA_LENGTH = 2;
        /// <summary>
        /// Covers bytes 0 through 9, so the command id at offset 9 is the last header byte.
        /// </summary>
        private const short MESSAGE_CONSTANT_SIZE = 10; /*MsgIdField + MsgVerField + UnitIdField + MsgTypeField +
                                                          DataLenField + CommandIdField*/


        /// <summary>
        /// Default Ctor.
        /// </summary>
        protected BaseU2HMessages()
            : base(MajorVersionType.Version_1_0)
        {
        }

        /// <summary>
        /// Indexer
        /// </summary>
        /// <param name="cmdId"></param>
        public new IU2HCommand this[Byte cmdId]
        {
            get
            {
                // The int-keyed base entry is cast to IU2HCommand, which throws
                // InvalidCastException if the stored entry is of another type.
                return (IU2HCommand)base[(int)cmdId];
            }
        }

        public override UInt32 ExtractUnitId(Byte[] buffer)
        {
            Byte[] bufUnitId = new Byte[FIELD_SIZE_UNIT_ID];
            Array.Copy(buffer, FIELD_OFFSET_UNIT_ID, bufUnitId, 0, FIELD_SIZE_UNIT_ID);
            // Reversal puts the big-endian field into the order BitConverter reads on a
            // little-endian host; for example, bytes 00 00 01 02 at offsets 3 to 6 give 258.
            Array.Reverse(bufUnitId);

            return BitConverter.ToUInt32(bufUnitId, 0);
        }

        public override Byte ExtractCommandId(Byte[] buffer)
        {
            return buffer[FIELD_OFFSET_COMMAND_ID];
        }

        public override Int16 ExtractDataLength(Byte[] buffer)
        {
            Byte[] dataLength = new Byte[FIELD_SIZE_DATA_LENGTH];
            Array.Copy(buffer, FIELD_OFFSET_DATA_LENGTH, dataLength, 0, FIELD_SIZE_DATA_LENGTH);
            // This uses the same reversal as the unit id. Bytes 00 05 give 5, and 80 00 gives
            // -32768 because the field is read as signed.
            Array.Reverse(dataLength);

            return BitConverter.ToInt16(dataLength, 0);
        }

        public override Int16 ExtractBufferLength(Byte[] buffer)
        {
            Int16 iDataLength = ExtractDataLength(buffer);

            // For example, a data length of 5 gives 15 bytes in all; the cast back to Int16 wraps
            // for data lengths above 32757.
            return (Int16)(iDataLength + MESSAGE_CONSTANT_SIZE);
        }
    }
}
