/*
 * Driving event that records when ignition changed and whether the engine is now on.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IVehicleIgnitionData : IDrivingEvent
    {
        DateTime IgnitionTime { get; set; }
        bool IsEngineOn { get; set; }
    }
}
