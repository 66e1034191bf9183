/*
 * Organizational-unit entity with custom XML serialization. It holds the name, region, country,
 * locale, units, vehicle identifier and time-zone settings.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    public interface IOuData : IEntityData, IXmlSerializable
    {
        string Name { get; set; }
        int RegionId { get; set; }
        string RegionName { get; set; }
        string CountryCode { get; set; }
        /// <summary>
        /// The numeric offset is kept beside two separate string time-zone identifiers. Keep all
        /// three in step when any one changes.
        /// </summary>
        int TimeZoneOffset { get; set; }
        string Language { get; set; }
        MeasurementUnits MeasurementUnits { get; set; }
        VehicleIdentifier VehicleIdentifier { get; set; }

        string TimeZoneIdentifier { get; set; }
        string SfTimeZoneIdentifier { get; set; }
    }

    /// <summary>
    /// Holds one settable unit payload. The update wrapper adds OldData to carry the earlier state.
    /// </summary>
    public interface IOuDataWrapper
    {
        IOuData Data { get; set; }
    }

    public interface IOuUpdateDataWrapper : IOuDataWrapper
    {
        IOuData OldData { get; set; }
    }
}
