using SOLRINEX.Framework.Protocol.App.Interface.Messages.Service;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Data type for a <see cref="Enum.UnitMessageCode.VideoRecordButton"/> message
    /// </summary>
    public interface IVideoRecordData : ICorrelationMessage, IUnitSessionData
    {
        /// <summary>
        /// Determines the type of driver key (DAI, Sadran, Ticketer, etc.)
        /// </summary>
        DriverKeyType DriverKeyType { get; set; }

        /// <summary>
        /// The driver key data
        /// </summary>
        string DriverKey { get; set; }

        /// <summary>
        /// Read-only here; implementers may still add a setter, as VideoRecordButtonData does
        /// through its base.
        /// </summary>
        Proto.LocationInfo Location { get; }
    }
}
