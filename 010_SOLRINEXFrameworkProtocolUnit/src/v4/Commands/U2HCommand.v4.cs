using SOLRINEX.Framework.Protocol.Unit.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Commands
{
    /// <summary>
    /// v4 unit-to-host command. v4 frames are ASCII: "#DU", six unit id digits, the command and
    /// the length as two hex characters each, the data and a two-character checksum, so the
    /// envelope around the data is 15 characters.
    /// </summary>
    internal class U2HCommand : Unit.Messages.U2H.U2HCommand
    {
        public const short U2H_MESSAGE_ENVELOPE_SIZE = 15;

        public U2HCommand(string sName, byte byCmdId, short shDataLength, bool bRequiresAck = true)
            : base(sName, byCmdId, shDataLength, calcBufferSize(shDataLength), bRequiresAck)
        {
        }

        private static short calcBufferSize(short shDataLength)
        {
            // -1 marks a variable-length payload and is kept as -1.
            if (shDataLength == -1)
            {
                return -1;
            }
            return (short)(shDataLength + U2H_MESSAGE_ENVELOPE_SIZE);
        }
    }
}
