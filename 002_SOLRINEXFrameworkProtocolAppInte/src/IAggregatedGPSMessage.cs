/*
 * Unit session message that batches several GPS fixes in one array, plus an unsigned 16-bit anchor
 * distance from the start of the session.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit
{
    public interface IAggregatedGPSMessage : IUnitSessionMessage
    {
        IGPSInfo[] GPS { get; }
        ushort AnchorDistanceFromSessionStart { get; }
    }
}
