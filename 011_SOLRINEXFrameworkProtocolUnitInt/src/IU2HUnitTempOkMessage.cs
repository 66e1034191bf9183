/*
 * Read-only message whose only payload is a byte Temperature, the same shape as
 * IU2HUnitOverTempMessage but a distinct type.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HUnitTempOkMessage : IU2HMessage
    {
        byte Temperature { get; }
    }
}
