/*
 * Holder that exposes one settable Salesforce lead payload as Data.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.ThirdParty
{
    public interface ISalesForceLeadDataWrapper
    {
        ISalesForceLeadData Data { get; set; }
    }
}
