/*
 * Read-only message whose only payload is one TamperingState byte.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HTamperingUnitMessage : IU2HMessage
    {
        byte TamperingState { get; }
    }
}
