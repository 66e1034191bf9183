/*
 * XML-serializable payload describing a report run: name, description, JSON parameters, id, column
 * configuration XML, recipients, requesting user id and run time.
 */
using System;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Reports
{
    public interface IImmediateReportData : IXmlSerializable
    {
        String ReportName { get; set; }
        String ReportDescription { get; set; }
        String ReportParamsJson { get; set; }
        int ReportId { get; set; }
        String ColumnsConfigurationXml { get; set; }
        String RecipientsTo { get; set; }
        int UserId { get; set; }
        DateTime ReportRunTime { get; set; }
    }
}
