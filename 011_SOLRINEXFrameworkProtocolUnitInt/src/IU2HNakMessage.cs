/*
 * Read-only message with AckCommand and ErrorCode as raw bytes, derived from IU2HMessage directly
 * rather than through IU2HGenericCommandMessage.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HNakMessage : IU2HMessage
    {
        byte AckCommand { get; }
        byte ErrorCode { get; }
    }
}
