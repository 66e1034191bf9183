using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Messages;
using SOLRINEX.Framework.Protocol.Unit.v57.Commands;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages
{
    public abstract class BaseH2UMessages : SOLRINEX.Framework.Protocol.Unit.Messages.BaseH2UMessages
    {
        /// <summary>
        /// The command id follows the two-byte data length at offsets 3 and 4.
        /// </summary>
        private const int FIELD_OFFSET_COMMAND_ID = 5;
        private const int FIELD_OFFSET_DATA_LENGTH = 3;
        private const int FIELD_SIZE_DATA_LENGTH = 2;

        private const short MESSAGE_ENVELOPE_SIZE = H2UCommand.H2U_MESSAGE_ENVELOPE_SIZE;

        // Error message
        protected const string FMT_INSUFFICIENT_NUMBER_OF_PARAMETERS = "Message '{0}' cannot be created. Insufficient number of parameters provided, expected {1}, provided {2}.";

        internal BaseH2UMessages(IUnitParameters unitParameters)
            : base(MajorVersionType.V57, unitParameters)
        {
        }

        /// <summary>
        /// Extracts the command Id (first after the data length).
        /// </summary>
        /// <param name="buffer">Buffer containing a full message</param>
        /// <returns>The message command Id</returns>
        public override byte ExtractCommandId(byte[] buffer)
        {
            return buffer[FIELD_OFFSET_COMMAND_ID];
        }

        /// <summary>
        /// Host-to-unit messages carry no unit id field, so this always returns 0.
        /// </summary>
        public override uint ExtractUnitId(byte[] buffer)
        {
            return 0;
        }

        /// <summary>
        /// Extracts the data length (the number of bytes in the message after the data length field, not including the checksum).
        /// </summary>
        /// <param name="buffer">Buffer containing the first MESSAGE_SIGNATURE_SIZE bytes of a message</param>
        public override short ExtractDataLength(byte[] buffer)
        {
            // Unlike the unit-to-host reader, this does no length check, so a buffer shorter than
            // five bytes makes Array.Copy throw.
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

            // For example, a data length of 7 gives a 13-byte buffer; a negative or very large
            // data length gives a negative total after the cast.
            return (short)(shDataLength + MESSAGE_ENVELOPE_SIZE);
        }

    }
}
