using System;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs
{
    /// <summary>
    /// One GPS sample with raw integer fields and derived decimal forms; implementers control their
    /// own XML shape through IXmlSerializable.
    /// </summary>
    public interface IGPSInfo : IXmlSerializable
    {
        /// <summary>
        /// GPS sampling Sequence Number, 
        /// </summary>
        UInt16 SN { get; }

        /// <summary>
        /// Speed in knots
        /// </summary>
        UInt16 Speed { get; }

        /// <summary>
        /// Speed in Km/Hr
        /// </summary>
        float SpeedKmHr { get; }

        /// <summary>
        /// Heading
        /// </summary>
        UInt16 Heading { get; }

        /// <summary>
        /// Heading Decimal Degree
        /// </summary>
        float HeadingDecDeg { get; }

        /// <summary>
        /// Latitude 
        /// </summary>
        Int32 Latitude { get; }

        /// <summary>
        /// Decimal Degree
        /// </summary>
        float LatitudeDecimalDeg { get; }

        /// <summary>
        /// Longitude, Not Valid if the GPS status is ERR_OUT_OF_SERVICE
        /// </summary>
        Int32 Longitude { get; }

        /// <summary>
        /// Degree in decimal,Not Valid if the GPS status is ERR_OUT_OF_SERVICE
        /// </summary>
        float LongitudeDecimalDeg { get; }


        /// <summary>
        /// GPS RMC Sentence
        /// </summary>
        String RMC { get; }

        /// <summary>
        /// // Validate whether GPS is OK OR Not;
        /// </summary>
        Boolean IsValid { get; }

        /// <summary>
        /// Returns the raw data
        /// </summary>
        Byte[] Buffer { get; }
    }
}
