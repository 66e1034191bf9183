/*
 * Read-only position report for one SSN: GpsDate, Latitude and Longitude as doubles, a byte HDOP,
 * a GPSFixType, 16-bit Heading and Speed, and an unsigned 32-bit Odometer.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using System;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HUnitLocationMessage : IU2HMessage
    {
        ushort SSN { get; }
        DateTime GpsDate { get; }
        double Latitude { get; }
        double Longitude { get; }
        byte HDOP { get; }
        GPSFixType GPSFix { get; }
        Int16 Heading { get; }
        Int16 Speed { get; }
        /// <summary>
        /// This is uint here but int in IU2HUnitStatusMessage, so copying between them needs an
        /// explicit cast, and values above 2,147,483,647 do not fit the int.
        /// </summary>
        uint Odometer { get; }
    }
}
