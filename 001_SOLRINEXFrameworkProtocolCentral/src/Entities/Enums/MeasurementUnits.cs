/*
 * Distance unit, Miles or Km, exposed to data contract serialization; the default value is Miles.
 */
using System.Runtime.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums
{
    [DataContract]
	public enum MeasurementUnits
	{
        [EnumMember]
		Miles,
        [EnumMember]
        Km
	}
}
