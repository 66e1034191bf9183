/*
 * User roles exposed to data contract serialization; None is declared last, so a default Role
 * value (0) is Driver, not None.
 */
using System.Runtime.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums
{
    [DataContract]
	public enum Role
	{
        [EnumMember]
		Driver,
        [EnumMember]
        Manager,
        [EnumMember]
        ManagerDriver,
        [EnumMember]
        QuickLocator,
        [EnumMember]
        None
	}
}
