/*
 * Extends the GPS message with highway and local thresholds, a vehicle category and a 16-bit SSN,
 * read alongside the inherited validity and GPS fix.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs
{
    /// <summary>
    /// UNKNOWN is 0, so a VehicleType that was never set reads as UNKNOWN.
    /// </summary>
    public enum VehicleType : byte { UNKNOWN = 0, CAR = 1, TRUCK = 2, BUS = 3, CARAVAN = 4, 
        HAZMAT = 5, LGVGT75T = 6, LGVLT75T = 7, LGVGT35T = 8 }

    public interface IGPSExtMessage : IGPSMessage
    {

        UInt16 HighwayThreshold { get; }
        UInt16 LocalThreshold { get; }
        VehicleType VehicleType { get; }
        UInt16 SSN { get; }
    }
}
