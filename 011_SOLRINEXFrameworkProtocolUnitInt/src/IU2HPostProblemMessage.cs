/*
 * Read-only message whose only payload is one byte Result.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HPostProblemMessage : IU2HMessage
    {
        byte Result { get; }
    }
}
