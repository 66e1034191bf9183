/*
 * Read-only message whose only payload is one signed 16-bit Data value.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HSpeedProblemMessage : IU2HMessage
    {
        short Data { get; }
    }
}
