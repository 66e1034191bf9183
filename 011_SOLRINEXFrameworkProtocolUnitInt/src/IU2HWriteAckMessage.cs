/*
 * Defines a read-only message contract that adds four getter-only values to IU2HMessage.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HWriteAckMessage : IU2HMessage
    {
        byte AckFlag { get; }
        uint FlashAddress { get; }
        /// <summary>
        /// Declared as signed 16-bit, so values range from -32768 to 32767.
        /// </summary>
        short WriteDataLength { get; }
        byte ChecksumStatus { get; }
    }
}
