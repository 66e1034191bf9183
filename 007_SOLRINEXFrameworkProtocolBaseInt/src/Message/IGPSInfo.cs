using System;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Base.Interface.Message
{
    /// <summary>
    /// One GPS sample with raw integer fields, derived decimal forms and the time of the fix;
    /// implementers control their own XML shape through IXmlSerializable.
    /// </summary>
    public interface IGPSInfo : IXmlSerializable
    {
        /// <summary>
        /// GPS sampling Sequence Number.
        /// </summary>
        UInt16 SN { get; }

        /// <summary>
        /// Speed as stored in the record.
        /// </summary>
        UInt16 Speed { get; }

        /// <summary>
        /// Speed in Km/Hr.
        /// </summary>
        float SpeedKmHr { get; }

        UInt16 Heading { get; }

        /// <summary>
        /// Heading in decimal degrees.
        /// </summary>
        float HeadingDecDeg { get; }

        /// <summary>
        /// Latitude in millionths of a degree.
        /// </summary>
        Int32 Latitude { get; }

        float LatitudeDecimalDeg { get; }

        /// <summary>
        /// Longitude in millionths of a degree.
        /// </summary>
        Int32 Longitude { get; }

        float LongitudeDecimalDeg { get; }

        /// <summary>
        /// GPS RMC Sentence.
        /// </summary>
        String RMC { get; }

        /// <summary>
        /// Whether the fix is valid.
        /// </summary>
        Boolean IsValid { get; }

        /// <summary>
        /// The raw data.
        /// </summary>
        Byte[] Buffer { get; }

        /// <summary>
        /// Time of the fix.
        /// </summary>
        DateTime Time { get; }
    }
}
