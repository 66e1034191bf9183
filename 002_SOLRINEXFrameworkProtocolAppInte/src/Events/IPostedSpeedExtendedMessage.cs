/*
 * Unit session event message carrying posted-speed data whose Severity has the ManoeuvreSeverity
 * type; PostedSpeedExtendedData implements that data.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    public interface IPostedSpeedExtendedMessage : IUnitSessionMessage, ISessionEventMessage
    {
        IPostedSpeedExtendedData Data { get; }
    }
}
