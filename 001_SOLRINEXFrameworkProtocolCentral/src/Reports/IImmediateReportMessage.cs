using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Reports
{
    /// <summary>
    /// ImmediateReport event message interface.
    /// </summary>
    public interface IImmediateReportMessage : ICentralMessage, IBulkMemberMessage
    {
        /// <summary>
        /// immediate report payload
        /// </summary>
        IImmediateReportData ImmediateReportData { get; }
    }
}
