using SOLRINEX.Framework.Protocol.Unit.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Commands
{
    /// <summary>
    /// Unit-to-host command; its envelope is larger than the host-to-unit one, so sizes differ for
    /// equal payloads.
    /// </summary>
    internal class U2HCommand : Unit.Messages.U2H.U2HCommand
    {
        public const short U2H_MESSAGE_ENVELOPE_SIZE = 10;
        public U2HCommand(string sName, byte byCmdId, short shDataLength, bool bRequiresAck = true)
            :
                base(sName, byCmdId, shDataLength, calcBufferSize(shDataLength), bRequiresAck)
        {

        }

        private static short calcBufferSize(short shDataLength)
        {
            // -1 marks a variable-length payload and is kept as -1 rather than having the envelope
            // added.
            if (shDataLength == -1)
            {
                return -1;
            }
            else
            {
                // For example a 4-byte payload gives a 14-byte buffer. The cast wraps for payloads
                // near short.MaxValue.
                return (short)(shDataLength + U2H_MESSAGE_ENVELOPE_SIZE);
            }
        }
    }
}
