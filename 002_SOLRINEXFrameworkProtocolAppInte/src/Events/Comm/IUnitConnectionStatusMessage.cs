using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Comm
{
    /// <summary>
    /// Reports connect, disconnect or endpoint change of a unit; UnitIP and UnitPort are only
    /// meaningful when connected.
    /// </summary>
    public interface IUnitConnectionStatusMessage : IUnitMessage
    {
        /// <summary>
        /// Retrieve the unit connecton Status
        /// </summary>
        UnitConnectionStatuses UnitConnectionStatus { get; }

        /// <summary>
        /// Unit IP Address to which the unit connected, valid if the status is Connected (in Hex)
        /// </summary>
        String UnitIP { get; }

        /// <summary>
        /// Unit Port on which the unit is connected, valid if the status is connected
        /// </summary>
        UInt16 UnitPort { get; }

        /// <summary>
        /// Unique Service Id
        /// </summary>
        String ServiceUniqueId { get; }
    }

    /// <summary>
    /// NONE is zero, so a default value means no status reported.
    /// </summary>
    public enum UnitConnectionStatuses : byte
    {
        NONE = 0,
        Connected = 1,
        Disconnected = 2,
        EndPointChanged = 3
    }
}
