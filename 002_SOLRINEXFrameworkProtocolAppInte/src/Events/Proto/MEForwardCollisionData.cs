/*
 * Message data for a forward-collision event, adding speed, device number and a low-visibility
 * byte to the UnitSessionData fields. Equals(object) casts with as, so an object of another type
 * becomes null and compares false; the typed Equals then requires the base fields and all three
 * bytes to match. GetHashCode folds the base hash and each byte with the same multiply-by-397 and
 * xor pattern in unchecked arithmetic.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using System.Diagnostics.Contracts;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
	[ProtoContract(19)]
	public class MEForwardCollisionData : UnitSessionData, IMEForwardCollisionData
	{
		public MEForwardCollisionData()
		{ }

		public MEForwardCollisionData(IMEForwardCollisionData data)
			: base(data)
		{
			MESpeedKmh = data.MESpeedKmh;
			MEDeviceNumber = data.MEDeviceNumber;
			MELowVisibility = data.MELowVisibility;
		}

		[ProtoMember(1)]
		public byte MESpeedKmh { get; set; }

		[ProtoMember(2)]
		public byte MEDeviceNumber { get; set; }

		[ProtoMember(3)]
		public byte MELowVisibility { get; set; }

		public override string ToString()
		{
			// The text lists the device number before the speed, in a different order from the
			// properties below.
			var res = string.Format("{0}, DeviceNum: {1}, SpeedKmh: {2}, LowVisibility {3}",
				base.ToString(), MEDeviceNumber, MESpeedKmh, MELowVisibility);
			Contract.Ensures(res != null);
			return res;
		}

		public bool Equals(MEForwardCollisionData other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			return base.Equals(other) && other.MESpeedKmh == MESpeedKmh && other.MEDeviceNumber == MEDeviceNumber && other.MELowVisibility == MELowVisibility;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			return Equals(obj as MEForwardCollisionData);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int result = base.GetHashCode();
				result = (result * 397) ^ MESpeedKmh.GetHashCode();
				result = (result * 397) ^ MEDeviceNumber.GetHashCode();
				result = (result * 397) ^ MELowVisibility.GetHashCode();
				return result;
			}
		}
	}
}
