/*
 * Speed variant of the full manoeuvre message: it adds a signed SpeedAlert and the times and GPS
 * fixes at start and at peak speed.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver
{
    public interface IMnvSpeedMessage : IMnvMessage
    {
        Int16 SpeedAlert { get; }
        DateTime StartTime { get; }
        IGPSInfo StartGPS { get; }
        DateTime MaxSpeedTime { get; }
        IGPSInfo MaxSpeedGPS { get; }
    }
}
