using System;
using System.Xml;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    /// <summary>
    /// A GPS location reported by a unit.
    /// </summary>
    public interface ILocation
    {
        double Latitude { get; set; }
        double Longitude { get; set; }
        double SpeedKmh { get; set; }
        double DistanceKm { get; set; }
        ushort Heading { get; set; }
        byte NumSats { get; set; }
        double Hdop { get; set; }
        DateTime Timestamp { get; set; }
        bool IsValid { get; }
        bool IsValidTimestamp { get; }
        void WriteXml(XmlWriter writer);
    }

    /// <summary>
    /// A short location (aggregated GPS sample).
    /// </summary>
    public interface ISLocation
    {
        double Latitude { get; set; }
        double Longitude { get; set; }
        ushort SpeedKmh { get; set; }
        ushort Heading { get; set; }
        DateTime Timestamp { get; set; }
        bool IsAnchor { get; set; }
        bool IsValid { get; }
        bool IsValidTimestamp { get; }
        void WriteXml(XmlWriter writer);
    }

    /// <summary>
    /// The anchor of an aggregated GPS report: a short location plus its distance.
    /// </summary>
    public interface IAnchorLocation : ISLocation
    {
        double Distance { get; set; }
    }

    /// <summary>
    /// A location given as gaps from the previous one.
    /// </summary>
    public interface IAggregatedLocation
    {
        sbyte LatGap { get; set; }
        sbyte LonGap { get; set; }
        ushort Heading { get; set; }
        ushort Speed { get; set; }
        sbyte TimeGap { get; set; }
    }
}
