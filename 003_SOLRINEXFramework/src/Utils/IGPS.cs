namespace SOLRINEX.Framework.Utils
{
    /// <summary>
    /// Describes one position fix. The raw members and their converted forms (SpeedKmHr,
    /// HeadingDecDeg, the DecimalDeg members) must all come from the same reading.
    /// </summary>
    public interface IGPS
    {
        bool IsValid { get; }
        bool IsEmpty { get; }
        GPSStatus Status { get; }
        GPSError Error { get; }
        byte[] Buffer { get; }
        ushort Speed { get; }
        /// <summary>
        /// The speed of the vehicle in KM/Hr
        /// </summary>
        double SpeedKmHr { get; }
        ushort Heading { get; }
        double HeadingDecDeg { get; }
        /// <summary>
        /// Latitude with four precision digits (degrees and minutes)
        /// </summary>
        int Latitude { get; }
        char LatitudeDirection { get; }
        int LatitudeDegrees { get; }
        double LatitudeMinutes { get; }
        /// <summary>
        /// The latitude converted into decimal degrees
        /// </summary>
        double LatitudeDecimalDeg { get; }
        short LatitudeDecimalMinutes { get; }
        /// <summary>
        /// Longitude with four precision digits (degrees and minutes)
        /// </summary>
        int Longitude { get; }
        char LongitudeDirection { get; }
        int LongitudeDegrees { get; }
        /// <summary>
        /// The longitude converted into decimal degrees
        /// </summary>
        double LongitudeDecimalDeg { get; }
        double LongitudeMinutes { get; }
        short LongitudeDecimalMinutes { get; }
        string ToRMC();
        /// <summary>
        /// Separate from GetHashCode, so equality-based collections do not use it unless a comparer
        /// calls it.
        /// </summary>
        int GPSHashCode();
    }
}
