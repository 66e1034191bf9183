/*
 * Volume unit exposed to data contract serialization; US and imperial gallons are separate
 * members, and the default is Liters.
 */
using System.Runtime.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums
{
    [DataContract]
    public enum VolumeMeasurementUnits
    {
        [EnumMember]
        Liters,
        [EnumMember]
        GallonsUs,
        [EnumMember]
        GallonsImperial
    }
}
