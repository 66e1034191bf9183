/*
 * Read-only message pairing a byte TreeCS with a signed 16-bit TreeVersion.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HTreeCSMessage : IU2HMessage
    {
        byte TreeCS { get; }
        short TreeVersion { get; }
    }
}
