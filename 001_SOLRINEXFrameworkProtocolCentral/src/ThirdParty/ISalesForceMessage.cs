/*
 * Central bulk-member message carrying a Salesforce lead payload; unlike the report and geo
 * messages, its payload is settable.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.ThirdParty
{
    public interface ISalesForceMessage : ICentralMessage, IBulkMemberMessage
    {
        ISalesForceLeadData SalesForceLeadData { get; set; }
    }
}
