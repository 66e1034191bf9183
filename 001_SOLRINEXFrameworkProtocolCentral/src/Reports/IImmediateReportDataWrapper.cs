/*
 * Holder that exposes one settable immediate report payload as Data.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Reports
{
    public interface IImmediateReportDataWrapper
    {
        IImmediateReportData Data { get; set; }
    }
}
