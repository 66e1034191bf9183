/*
 * Defines the v5 host-to-unit command: the base command tagged MajorVersionType.V5, with its
 * buffer size computed from the data length and a fixed envelope.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Messages.H2U;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Commands
{
    internal class H2UCommand : Unit.Messages.H2U.H2UCommand
    {
        public const short H2U_MESSAGE_ENVELOPE_SIZE = 6;
        public H2UCommand(string sName, byte byCmdId, short shDataLength, bool bRequiresAck = true, byte extendedId = 0)
            :
                base(MajorVersionType.V5, sName, byCmdId, shDataLength, calcBufferSize(shDataLength), bRequiresAck, extendedId)
        {

        }

        /// <summary>
        /// Keeps -1 as -1; any other length gains the envelope, so 20 data bytes give a 26-byte
        /// buffer. The short cast wraps sums past 32767.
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
