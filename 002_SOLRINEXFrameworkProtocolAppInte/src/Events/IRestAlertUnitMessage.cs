/*
 * Unit session message with a GPS fix and two values in minutes, a rest alert limit and a grace
 * period, both stored as signed 16-bit integers.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    public interface IRestAlertUnitMessage : IUnitSessionMessage, ILocationMessage
    {
        IGPSInfo GPS { get; }
        short RestAlertLimitInMin { get; }
        short RestAlertGraceInMin { get; }
    }
}
