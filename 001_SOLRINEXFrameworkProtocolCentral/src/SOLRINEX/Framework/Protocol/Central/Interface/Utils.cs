/*
 * Static helpers for kilometre-to-mile conversion and for moving GPS data between IGPSInfo and
 * GpsReading. ToGpsReading and ToGpsInfo convert in opposite directions, with integer scaled
 * fields on the GPSInfo side, so a round trip can lose precision.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;
using SOLRINEX.Framework.Protocol.Base.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface
{
    public static class Utils
    {
        #region Km to miles

        const double MilesInKilometer = 0.6213712;

        /// <summary>
        ///     Convert Km to miles
        /// </summary>
        public static double ToMiles(double km)
        {
            // Distance and speed share one conversion factor, so this reuses ToMph; 10 km gives
            // about 6.21 miles.
            return ToMph(km);
        }

        /// <summary>
        ///     Convert Km/h to miles/h
        /// </summary>
        public static double ToMph(double speedKmh)
        {
            return speedKmh * MilesInKilometer;
        }
        #endregion

        /// <summary>
        /// Compare locations
        /// </summary>
        public static bool LocationEquals(this GpsReading gpsReading, GpsReading other)
        {
            // Exact double equality on latitude and longitude only, ignoring speed, heading and
            // time; a null reading on either side throws.
            return gpsReading.Latitude.Equals(other.Latitude) && gpsReading.Longitude.Equals(other.Longitude);
        }

        /// <summary>
        /// Convert GPSInfo to GpsReading
        /// </summary>
        public static GpsReading ToGpsReading(this IGPSInfo gpsInfo)
        {
            // An invalid fix yields null rather than a reading, so callers must check the result.
            if (!gpsInfo.IsValid)
                return null;
            // Heading is rounded to whole degrees, for example 89.6 becomes 90.
            return new GpsReading(gpsInfo.SpeedKmHr, (int)Math.Round(gpsInfo.HeadingDecDeg), gpsInfo.LatitudeDecimalDeg, gpsInfo.LongitudeDecimalDeg, gpsInfo.Time);
        }

        /// <summary>
        /// Get GpsInfo from GpsReading
        /// </summary>
        public static IGPSInfo ToGpsInfo(this GpsReading gpsReading)
        {
            // Speed and heading are stored in hundredths and coordinates in millionths of a
            // degree: 50.5 km/h becomes 5050 and latitude 52.123456 becomes 52123456. Heading is
            // truncated, not rounded, the ushort fields hold at most 655.35, and status is always
            // OK with no error.
            return new GPSInfo((ushort)Math.Round(gpsReading.SpeedKmh * 100), (ushort) (gpsReading.Heading * 100),
                (int)Math.Round(gpsReading.Latitude*1e6),
                (int)Math.Round(gpsReading.Longitude*1e6), SOLRINEX.Framework.Utils.GPSStatus.OK,
                SOLRINEX.Framework.Utils.GPSError.NONE, gpsReading.Time);
        }

        /// <summary>
        /// Check if a GpsReading has a valid address
        /// </summary>
        public static bool HasAddress(this GpsReading gpsReading)
        {
            // A null reading, a null Address, or a FormattedAddress that is empty or whitespace
            // all count as having no address.
            return gpsReading != null && gpsReading.Address != null &&
                   !string.IsNullOrWhiteSpace(gpsReading.Address.FormattedAddress);
        }
    }
}
