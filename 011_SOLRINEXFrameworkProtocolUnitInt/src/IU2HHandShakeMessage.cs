/*
 * Read-only command message holding a HandshakeSSN separate from the inherited SSN, plus an
 * integer HostStatus.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HHandShakeMessage : IU2HGenericCommandMessage
    {
        ushort HandshakeSSN { get; }
        int HostStatus { get; }
    }
}
