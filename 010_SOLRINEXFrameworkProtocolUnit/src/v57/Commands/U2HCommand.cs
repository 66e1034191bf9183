using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Commands
{
    /// <summary>
    /// Holds information about a specific command used by a Unit.
    /// 
    /// This constructor is used when a new command is found (that hasn't been constructed previously).
    /// </summary>
    internal class U2HCommand : SOLRINEX.Framework.Protocol.Unit.Messages.U2H.U2HCommand
    {
        /// <summary>
        /// U2H envelope is as follows:
        /// 
        /// header (3)
        /// unit id (4)
        /// data length (2)
        /// cmd id (1)
        /// data (var)
        /// 
        /// </summary>
        public const short U2H_MESSAGE_ENVELOPE_SIZE = 3 + 4 + 2 + 1;

        /// <summary>
        /// The extended id goes to the base constructor, so two commands can share a command byte
        /// and still be told apart.
        /// </summary>
        public U2HCommand(
            string sName,
            byte byCmdId,
            short dataLength,
            bool isPlainCommand = true,
            byte messageType = 0)
            : base(
                MajorVersionType.V57,
                sName,
                byCmdId,
                dataLength,
                calcBufferSize(dataLength),
                isPlainCommand,
                messageType)
        {
        }

        /// <summary>
        /// -1 means variable length and is kept as -1; otherwise the ten-byte envelope is added,
        /// e.g. 7 data bytes give 17. The cast to short wraps for data lengths above 32757.
        /// </summary>
        private static short calcBufferSize(short shDataLength)
        {
            if (shDataLength == -1)
            {
                return -1;
            }
            else
            {
                return (short)(shDataLength + U2H_MESSAGE_ENVELOPE_SIZE);
            }
        }
    }
}
