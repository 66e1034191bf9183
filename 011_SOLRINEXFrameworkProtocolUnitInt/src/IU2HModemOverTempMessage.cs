/*
 * Read-only message whose only payload is a byte Temperature, ranging from 0 to 255.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HModemOverTempMessage : IU2HMessage
    {
        byte Temperature { get; }
    }
}
