/*
 * Read-only message with signed 16-bit AvgXBias, AvgYBias and AvgZBias, plus a 16-bit TempData
 * value.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HSSNBiasMessage : IU2HMessage
    {
        short AvgXBias { get; }
        short AvgYBias { get; }
        short AvgZBias { get; }
        short TempData { get; }
    }
}
