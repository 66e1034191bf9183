/*
 * Defines a unit change request message that refers to a driver keys task by its integer id.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Activity
{
    public interface IUnitDriverKeysChangeRequestMessage : IUnitChangeRequestMessage
    {
        int DriverKeysTaskId { get; }
    }
}
