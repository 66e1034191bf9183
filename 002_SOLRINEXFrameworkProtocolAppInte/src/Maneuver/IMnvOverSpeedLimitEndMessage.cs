/*
 * Closing over-speed-limit record: it inherits location, limit and highway flag, and adds the
 * gathered GPS samples, the start, peak and end times, positions and speeds, and a 32-bit
 * duration.
 */
using System;
using System.Collections.Generic;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver
{
    public interface IMnvOverSpeedLimitEndMessage : IMnvOverSpeedLimitMessage
    {
        List<IGPSExtMessage> SpeedLocations { get; }
        DateTime StartTime { get; }
        IGPSInfo StartLocation { get; }
        DateTime MaxSpeedTime { get; }
        IGPSInfo MaxSpeedLocation { get; }
        UInt16 StartSpeed { get; }
        DateTime EndTime { get; }
        IGPSInfo EndLocation { get; }
        UInt16 EndSpeed { get; }
        UInt16 MaxSpeed { get; }
        Int32 Duration { get; }
    }
}
