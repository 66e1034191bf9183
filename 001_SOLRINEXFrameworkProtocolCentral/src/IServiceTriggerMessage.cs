/*
 * Central message whose only added member exposes an IServiceTriggerData payload.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Proto;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages
{
    public interface IServiceTriggerMessage : ICentralMessage
    {
        IServiceTriggerData Data { get; }
    }
}
