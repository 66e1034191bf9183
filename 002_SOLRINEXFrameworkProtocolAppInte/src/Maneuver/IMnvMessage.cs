/*
 * Defines the full manoeuvre record: the base header plus MSN, a category, a GPS fix, the
 * threshold block, signed 16-bit X, Y and Z peaks, an event type, a safety level and a severity.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver
{
    public interface IMnvMessage : IBaseMnvMessage
    {
        /// <summary>
        /// Trip Manoeuvre Serial Number
        /// </summary>
        Byte MSN { get; }

        ManoeuvreCategory Category { get; }

        IGPSInfo GPS{ get; }

        IMnvThreshold Threshold{ get; }

        Int16 MaxX { get; }

        Int16 MaxY { get; }

        Int16 MaxZ { get; }

        UInt16 EventType { get; }

        Byte SafetyLevel { get; }

        ManoeuvreSeverity Severity { get; }
    }

    /// <summary>
    /// Stored as one byte. NONE is 0, so an unset category reads as NONE; the last three values tag
    /// speed-start and over-speed-limit start and end events.
    /// </summary>
    public enum ManoeuvreCategory : byte {
        NONE = 0, 
        BRAKE = 1,
        SPEED = 2, 
        LANE = 3, 
        ACCELERATION = 4, 
        TURN = 5,
        SPEED_START = 6,
        OVER_SPEED_LIMIT_START = 7,
        OVER_SPEED_LIMIT_END = 8
    };
}
