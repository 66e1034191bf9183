using SOLRINEX.Framework.Protocol.Unit.Messages.H2U;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Commands
{
    /// <summary>
    /// v4 host-to-unit command. Its ASCII envelope is "#DU", the command and the length as two hex
    /// characters each and a two-character checksum (9 characters); unlike U2H it carries no unit
    /// id, as the v5 H2U frame does not.
    /// </summary>
    internal class H2UCommand : Unit.Messages.H2U.H2UCommand
    {
        public const short H2U_MESSAGE_ENVELOPE_SIZE = 9;

        public H2UCommand(string sName, byte byCmdId, short shDataLength, bool bRequiresAck = true)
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
            return (short)(shDataLength + H2U_MESSAGE_ENVELOPE_SIZE);
        }
    }
}
