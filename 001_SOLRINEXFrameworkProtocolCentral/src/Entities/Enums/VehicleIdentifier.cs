/*
 * Selects which field identifies a vehicle: plate, VIN or label, serialized by data contract;
 * default is the plate.
 */
using System.Runtime.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums
{
    [DataContract]
	public enum VehicleIdentifier
	{
        [EnumMember]
        VehicleRegistrationPlate,
        [EnumMember]
        VehicleVin,
        [EnumMember]
        VehicleLabel
	}
}
