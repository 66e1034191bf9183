using System;

using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Messages;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages
{
    public abstract class BaseH2UMessages : Unit.Messages.BaseH2UMessages
    {
        #region Constants
        /// <summary>
        /// Header 3 bytes plus 2-byte data length puts the command byte at offset 5.
        /// </summary>
        private const int FIELD_OFFSET_COMMAND_ID = 5; // HEADER_SIZE + UNIT_ID_SIZE + DATA_LEN_SIZE
        private const int FIELD_OFFSET_DATA_LENGTH = 3; // HEADER_SIZE + UNIT_ID_SIZE
        private const int FIELD_SIZE_DATA_LENGTH = 2;
        /// <summary>
        /// Total buffer length is data length plus this six-byte envelope.
        /// </summary>
        private const short MESSAGE_ENVELOPE_SIZE = 6;

        protected const string FMT_INSUFFICIENT_NUMBER_OF_PARAMETERS =
            "Message '{0}' cannot be created. Insufficient number of parameters provided, expected {1}, provided {2}.";
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Creates an Unit message factory.
        /// </summary>
        /// <param name="unitParameters">message parameters factory</param>
        internal BaseH2UMessages(IUnitParameters unitParameters)
            : base(MajorVersionType.V6, unitParameters)
        {
        }
        #endregion


        /// <summary>
        /// Extracts the command Id from the given message buffer.
        /// </summary>
        /// <param name="buffer">message buffer</param>
        /// <returns>command Id</returns>
        public override byte ExtractCommandId(byte[] buffer)
        {
            // The buffer must hold at least 6 bytes or this throws.
            return buffer[FIELD_OFFSET_COMMAND_ID];
        }

        public override uint ExtractUnitId(byte[] buffer)
        {
            // Host-to-unit messages carry no unit id in this layout, so 0 is returned.
            return 0;
        }

        /// <summary>
        /// Extracts the data length from the given message buffer.
        /// </summary>
        /// <param name="buffer">message buffer</param>
        /// <returns>data length</returns>
        public override short ExtractDataLength(byte[] buffer)
        {
            var dataLength = new byte[FIELD_SIZE_DATA_LENGTH];
            // The data length occupies bytes 3 and 4 in big-endian order.
            Array.Copy(buffer, FIELD_OFFSET_DATA_LENGTH, dataLength, 0, FIELD_SIZE_DATA_LENGTH);
            // reverse array only because little endian
            Array.Reverse(dataLength);
            return BitConverter.ToInt16(dataLength, 0);
        }

        /// <summary>
        /// Extracts the buffer length from the given message buffer.
        /// </summary>
        /// <param name="buffer">message buffer</param>
        /// <returns>buffer length</returns>
        public override short ExtractBufferLength(byte[] buffer)
        {
            var length = ExtractDataLength(buffer);
            // A data length of 20 gives a buffer length of 26; lengths near short.MaxValue wrap
            // negative.
            return (short)(length + MESSAGE_ENVELOPE_SIZE);
        }
    }
}
