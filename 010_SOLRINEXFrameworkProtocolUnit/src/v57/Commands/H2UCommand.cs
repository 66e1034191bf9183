using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Commands
{
    /// <summary>
    /// Holds information about a specific command used by a Unit.
    /// 
    /// This constructor is used when a new command is found (that hasn't been constructed previously).
    /// </summary>
    internal class H2UCommand : SOLRINEX.Framework.Protocol.Unit.Messages.H2U.H2UCommand
    {
        /// <summary>
        /// The host-to-unit envelope adds these six bytes to the data length to give the full
        /// buffer size.
        /// </summary>
        public const short H2U_MESSAGE_ENVELOPE_SIZE = 6;

        public H2UCommand(
            string sName,
            byte byCmdId,
            short shDataLength,
            bool bRequiresAck = true,
            byte extendedId = 0)
            : base(
                MajorVersionType.V57, 
                sName, 
                byCmdId, 
                shDataLength, 
                calcBufferSize(shDataLength), 
                bRequiresAck)
        {
            // Set the extended Id
            ExtendedId = extendedId;
        }

        /// <summary>
        /// A data length of -1 marks a variable-length command and passes through unchanged as -1;
        /// otherwise the envelope is added, e.g. 7 data bytes give a 13-byte buffer.
        /// </summary>
        private static short calcBufferSize(short shDataLength)
        {
            if (shDataLength == -1)
            {
                return -1;
            }
            else
            {
                return (short)(shDataLength + H2U_MESSAGE_ENVELOPE_SIZE);
            }
        }
    }

}
