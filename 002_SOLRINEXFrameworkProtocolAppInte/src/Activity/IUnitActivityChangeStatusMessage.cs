/*
 * Defines a unit change request message whose only added member is an ActivityChangeStatus value.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Activity
{
    public interface IUnitActivityChangeStatusMessage : IUnitChangeRequestMessage
    {
        ActivityChangeStatus Status { get; }
    }
}
