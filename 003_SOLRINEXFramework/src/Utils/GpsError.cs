/*
 * Defines GPS validation flags, a status stored as one character byte, and a two-member version
 * enum.
 */
using System;

namespace SOLRINEX.Framework.Utils
{
    /// <summary>
    /// As [Flags], errors combine by OR, e.g. 2 | 256 = 258 reports bad latitude degrees and bad
    /// speed.
    /// </summary>
    [Flags]
    public enum GPSError : short
    {
        NONE,

        INVALID_LATITUDE_DIRECTION = 1,
        INVALID_LATITUDE_DEGREES = 2,
        INVALID_LATITUDE_MINUTES = 4,
        INVALID_LATITUDE_DECIMAL_MINUTES = 8,
        /// <summary>
        /// 14 is 2|4|8, the degree, minute and decimal-minute bits. The direction bit 1 is not
        /// included.
        /// </summary>
        INVALID_LATITUDE = 14,

        INVALID_LONGTIUDE_DIRECTION = 16,
        INVALID_LONGITUDE_DEGREES = 32,
        INVALID_LONGITUDE_MINUTES = 64,
        INVALID_LONGITUDE_DECIMAL_MINUTES = 128,
        /// <summary>
        /// 224 is 32|64|128, and direction bit 16 is not included.
        /// </summary>
        INVALID_LONGTITDE = 224,

        INVALID_SPEED = 256,
        INVALID_HEADING = 512,

        INVALID_GPS = 1024
    }

    public enum GPSStatus : byte
    {
        NONE = (byte)' ',
        OK = (byte)'A',
        ERROR = (byte)'V'
    }

    public enum GPSVersion : byte
    {
        V4,
        V5,
    }
}
