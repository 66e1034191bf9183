using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v57.Commands;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages
{
    internal abstract class BaseU2HMessages : SOLRINEX.Framework.Protocol.Unit.Messages.BaseU2HMessages
    {
        /// <summary>
        /// The unit id and the message counter both start at offset 3, so the counter is the same
        /// byte as the top byte of the unit id.
        /// </summary>
        private const int FIELD_OFFSET_UNIT_ID = 3; // byte
        private const int FIELD_OFFSET_MSG_COUNTER = 3; // byte
        private const int FIELD_OFFSET_DATA_LENGTH = 7; // byte
        private const int FIELD_OFFSET_COMMAND_ID = 9; // byte
        private const int FIELD_SIZE_UNIT_ID = 4; // byte
        private const int FIELD_SIZE_MSG_COUNTER = 1; // byte
        private const int FIELD_SIZE_DATA_LENGTH = 2; // short

        private const short MESSAGE_CONSTANT_SIZE = U2HCommand.U2H_MESSAGE_ENVELOPE_SIZE; // MESSAGE_CONSTANT_SIZE + Data Size = total Message Size

        protected BaseU2HMessages() :
            base(MajorVersionType.V57)
        {
        }

        #region ExtractMessageInfo(...)

        /// <summary>
        /// Hides the base indexer only to return the unit-to-host command type; the cast throws if
        /// the entry is not an IU2HCommand.
        /// </summary>
        public new IU2HCommand this[byte cmdId]
        {
            get { return (IU2HCommand)base[cmdId]; }
        }

        /// <summary>
        /// Gets the unit Id of the unit that sent this message (that the buffer represents).
        /// </summary>
        /// <exception cref="SOLRINEX.Framework.Protocol.Base.Interface.Exceptions.SOLRINEXProtocolException">Thrown if the supplied buffer is shorter than (FIELD_OFFSET_UNIT_ID + FIELD_SIZE_UNIT_ID) bytes in length</exception>
        public override uint ExtractUnitId(byte[] buffer)
        {
            // Needs at least 7 bytes.
            if (buffer.Length < (FIELD_OFFSET_UNIT_ID + FIELD_SIZE_UNIT_ID))
            {
                throw new SOLRINEXProtocolException("Buffer is not long enough to contain a Unit ID.", buffer);
            }

            // Unit Id comes in order from MSB to LSB, need to reverse it
            byte[] abyUnitId = new byte[FIELD_SIZE_UNIT_ID];
            Array.Copy(buffer, FIELD_OFFSET_UNIT_ID, abyUnitId, 0, FIELD_SIZE_UNIT_ID);
            Array.Reverse(abyUnitId);

            // Prune out the reliable bit that is stored in the first byte's MSB. This takes the Unit Id (as a UInt32) and sets the first byte to 0
            abyUnitId[3] = 0;

            return BitConverter.ToUInt32(abyUnitId, 0);
        }

        /// <summary>
        /// Gets the message counter of the message that the buffer represents.
        /// </summary>
        /// <exception cref="SOLRINEX.Framework.Protocol.Base.Interface.Exceptions.SOLRINEXProtocolException">Thrown if the supplied buffer is shorter than (FIELD_OFFSET_MSG_COUNTER + FIELD_SIZE_MSG_COUNTER) bytes in length</exception>
        public override byte ExtractMsgCounter(byte[] buffer)
        {
            // Needs at least 4 bytes.
            if (buffer.Length < (FIELD_OFFSET_MSG_COUNTER + FIELD_SIZE_MSG_COUNTER))
            {
                throw new SOLRINEXProtocolException("Buffer is not long enough to contain a msg counter.", buffer);
            }

            return buffer[FIELD_OFFSET_MSG_COUNTER];
        }

        /// <summary>
        /// Same read as ExtractMsgCounter, but a short buffer returns 0 instead of throwing, so 0
        /// cannot be told apart from a real counter of 0.
        /// </summary>
        public static byte ExtractMsgCounterStatic(byte[] buffer)
        {
            if (buffer.Length < (FIELD_OFFSET_MSG_COUNTER + FIELD_SIZE_MSG_COUNTER))
            {
                return 0x00;
            }

            return buffer[FIELD_OFFSET_MSG_COUNTER];
        }

        /// <summary>
        /// Extracts the command Id (first byte after the data length).
        /// </summary>
        /// <exception cref="SOLRINEX.Framework.Protocol.Base.Interface.Exceptions.SOLRINEXProtocolException">Thrown if the supplied buffer is not longer than FIELD_OFFSET_COMMAND_ID bytes</exception>
        public override byte ExtractCommandId(byte[] buffer)
        {
            // Needs at least 10 bytes, one more than the offset of the command id.
            if (buffer.Length <= FIELD_OFFSET_COMMAND_ID)
            {
                throw new SOLRINEXProtocolException("Buffer is not long enough to contain a Command ID.", buffer);
            }

            return buffer[FIELD_OFFSET_COMMAND_ID];
        }
        
        /// <summary>
        /// Extracts the data length (the number of bytes in the message after the command Id field).
        /// </summary>
        /// <param name="buffer">Buffer containing the first MESSAGE_SIGNATURE_SIZE bytes of a message</param>
        /// <exception cref="SOLRINEX.Framework.Protocol.Base.Interface.Exceptions.SOLRINEXProtocolException">Thrown if the supplied buffer is shorter than (FIELD_OFFSET_DATA_LENGTH + FIELD_SIZE_DATA_LENGTH) bytes in length</exception>
        public override short ExtractDataLength(byte[] buffer)
        {
            // Needs at least 9 bytes.
            if (buffer.Length < FIELD_OFFSET_DATA_LENGTH + FIELD_SIZE_DATA_LENGTH)
            {
                throw new SOLRINEXProtocolException("Buffer is not long enough to contain a Data Length field.", buffer);
            }

            byte[] byLength = new byte[FIELD_SIZE_DATA_LENGTH];
            Array.Copy(buffer, FIELD_OFFSET_DATA_LENGTH, byLength, 0, FIELD_SIZE_DATA_LENGTH); // Data length
            // The field arrives most significant byte first; reversing it assumes a little-endian
            // host for BitConverter.
            Array.Reverse(byLength);
            return BitConverter.ToInt16(byLength, 0);
        }

        public override short ExtractBufferLength(byte[] buffer)
        {
            short shDataLength = ExtractDataLength(buffer);

            // For example, a data length of 5 gives 15 bytes in all; there is no check for a
            // negative result or for overflow of the cast.
            return (short)(shDataLength + MESSAGE_CONSTANT_SIZE);
                      
        }
        #endregion
    }
}
