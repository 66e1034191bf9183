/*
 * XML-serializable Salesforce lead record: contact name, company, phone, email, subject, role and
 * fleet size, all carried as strings.
 */
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.ThirdParty
{
    public interface ISalesForceLeadData : IXmlSerializable
    {
        string FirstName { get; set; }
        string LastName { get; set; }
        string CompanyName { get; set; }
        string PhoneNumber { get; set; }
        string Email { get; set; }
        string SubjectMobileLead { get; set; }
        string Role { get; set; }
        string FleetSize { get; set; }
    }
}
