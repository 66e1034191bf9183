using System;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver
{
    /// <summary>
    /// Sent when an over-speed-limit episode begins.
    /// </summary>
    public interface IMnvOverSpeedLimitStartMessage : IMnvOverSpeedLimitMessage
    {
        // only for over speed limit start event
        UInt16 StartSpeed { get; }

    }
}
