/*
 * Add-on message contract adding a settable OuName and two CountryCode/Language pairs, the second
 * prefixed SG.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages
{
    public interface ICustomerAddOnMessage : IAddOnMessage
    {
        string OuName { get; set; }

        string CountryCode { get; set; }

        string Language { get; set; }

        string SGCountryCode { get; set; }

        string SGLanguage { get; set; }
    }
}
