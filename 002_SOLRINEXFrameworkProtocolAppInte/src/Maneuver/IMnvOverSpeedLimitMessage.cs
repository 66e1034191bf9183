using System;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver
{
    /// <summary>
    /// Shared fields of over-speed-limit start and end events.
    /// </summary>
    public interface IMnvOverSpeedLimitMessage : IBaseMnvMessage
    {
        // to get GPS location for start/end event
        IGPSInfo Location {get;}
        // to get speed limt
        UInt16 SpeedLimit { get; }
        // is it start/end in highway or local area
        Boolean IsHighway { get; }
    }
}
