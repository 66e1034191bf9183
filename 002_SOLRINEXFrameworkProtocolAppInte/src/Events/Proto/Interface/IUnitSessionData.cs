using SOLRINEX.Framework.Protocol.App.Interface.Messages.Proto;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Payload of a unit session event: who sent it, in which trip and session, from which source
    /// and where.
    /// </summary>
    public interface IUnitSessionData : IAppData
    {
        uint UnitId { get; }

        int UnitFirmwareVersion { get; }

        DeviceVersions DeviceVersion { get; }

        long TripId { get; }

        int UnitSessionSN { get; }

        Source Source { get; }

        Proto.LocationInfo Location { get; }

        bool IsTripIdValid { get; }

        bool IsUnitSessionSNValid { get; }
    }
}
