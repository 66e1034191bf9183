/*
 * Read-only message naming an SSN and an integer StartSample.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HU2HAccRequestMessage : IU2HMessage
    {
        ushort SSN { get; }
        int StartSample { get; }
    }
}
