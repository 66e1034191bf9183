/*
 * Defines a unit change request message that refers to an alert zones task by its integer id.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Activity
{
    public interface IUnitAlertZonesChangeRequestMessage : IUnitChangeRequestMessage
    {
        int AlertZonesTaskId { get; }
    }
}
