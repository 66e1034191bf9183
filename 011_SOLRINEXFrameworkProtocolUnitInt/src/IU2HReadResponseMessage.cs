/*
 * Read-only response with an int StartAddress, a Data byte array and a byte DataCount, which holds
 * at most 255 and is not tied to Data.Length here.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HReadResponseMessage : IU2HMessage
    {
        int StartAddress { get; }
        byte[] Data { get; }
        byte DataCount { get; }
    }
}
