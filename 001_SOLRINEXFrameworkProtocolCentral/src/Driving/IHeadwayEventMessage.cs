/*
 * Unsafe-event message that adds headway details, IHeadwayData, to the inherited UnsafeEventData
 * and Data properties.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IHeadwayEventMessage : IUnsafeEventMessage
    {
        IHeadwayData HeadwayEventData { get; }
    }
}
