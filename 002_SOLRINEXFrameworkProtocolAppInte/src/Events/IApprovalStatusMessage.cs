using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Approval status as seen by the backend server.
    /// </summary>
    public enum ApprovalStatus : byte
    {
        /// <summary>
        /// The current driver is not the usercode's primary driver.
        /// </summary>
        None = 0,

        /// <summary>
        /// The current driver is the usercode's primary driver and hence he is approved.
        /// </summary>
        Approved = 1,

        /// <summary>
        /// The current driver is the usercode's primary driver, but he is logged out or logged on a secondary driver from a secondary device.
        /// </summary>
        Declined = 2,
        
        /// <summary>
        /// Approval status for resymtomed devices, that their configuration does not have a primary driver.
        /// </summary>
        NotExists = 255
    }

    /// <summary>
    /// Reports the approval status the backend gives to the current driver.
    /// </summary>
    public interface IApprovalStatusMessage : IUnitSessionMessage
    {
        ApprovalStatus ApprovalStatus { get; }
    }
}
