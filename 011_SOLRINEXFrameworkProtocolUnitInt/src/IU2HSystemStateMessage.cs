/*
 * Read-only message whose only payload is one SystemState byte.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HSystemStateMessage : IU2HMessage
    {
        byte SystemState { get; }
    }
}
