/*
 * Read-only message whose only payload is one byte ResetCause.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HResetMessage : IU2HMessage
    {
        byte ResetCause { get; }
    }
}
