/*
 * Minimal populate request data: a subscription id and the TriggerSource that raised it.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Proto
{
    public interface IServicePopulateData
    {
        TriggerSource TriggerSource { get; set; }
        int SubscriptionId { get; set; }
    }
}
