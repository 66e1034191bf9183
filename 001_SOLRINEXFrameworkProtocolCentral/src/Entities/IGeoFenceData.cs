/*
 * Geofence entity contract with custom XML serialization. The wrappers pair a payload with the
 * previous version of the data for updates.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    public interface IGeoFenceData : IEntityData, IXmlSerializable
    {
        int OuId { get; set; }

        string Name { get; set; }

        /// <summary>
        /// The fence itself is held as a string.
        /// </summary>
        string GeoFence { get; set; }

        bool IsSubOUsIncluded { get; set; }

        /// <summary>
        /// This member has a getter only. Callers change the collection's contents rather than
        /// replace it.
        /// </summary>
        ICollection<GeoFenceRuleParamter> RulesParameters { get;}
    }

    /// <summary>
    /// Holds a single settable geofence payload.
    /// </summary>
    public interface IGeoFenceDataWrapper
    {
        IGeoFenceData Data { get; set; }
    }

    /// <summary>
    /// Adds OldData so that an update carries both the old and the new state.
    /// </summary>
    public interface IGeoFenceUpdateDataWrapper : IGeoFenceDataWrapper
    {
        IGeoFenceData OldData { get; set; }
    }
}
