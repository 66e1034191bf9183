/*
 * Read-only message whose only payload is one Status byte.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HStartInstallationMessage : IU2HMessage
    {
        byte Status { get; }
    }
}
