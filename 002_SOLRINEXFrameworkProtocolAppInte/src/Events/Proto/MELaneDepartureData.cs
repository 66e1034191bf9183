/*
 * Message data for a lane-departure event, adding a direction, speed, device number and a
 * low-visibility byte to UnitSessionData. Direction is kept as a raw byte that the setter clamps,
 * and IsValid rejects the clamped value, so an out-of-range direction is still carried but marks
 * the message invalid. Equality and hashing cover the base fields and all four values.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using System.Diagnostics.Contracts;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
	[ProtoContract(18)]
	public class MELaneDepartureData : UnitSessionData, IMELaneDepartureData
	{
		public MELaneDepartureData()
		{ }

		public MELaneDepartureData(IMELaneDepartureData data)
			: base(data)
		{
			Direction = data.Direction;
			MESpeedKmh = data.MESpeedKmh;
			MEDeviceNumber = data.MEDeviceNumber;
			MELowVisibility = data.MELowVisibility;
		}

		private byte _direction;
		[ProtoMember(1)]
		public RightLeftType Direction
		{
			get { return (RightLeftType)_direction; }
			set
			{
				// Any value of 2 or more is stored as 2, so setting 5 reads back as
				// (RightLeftType)2.
				if ((byte)value >= 2)
					_direction = 2;
				else
					_direction = (byte)value;
			}
		}

		[ProtoMember(2)]
		public byte MESpeedKmh { get; set; }

		[ProtoMember(3)]
		public byte MEDeviceNumber { get; set; }

		[ProtoMember(4)]
		public byte MELowVisibility { get; set; }

		public override bool IsValid
		{
			// Only stored values 0 and 1 pass; 2, the clamp value, fails, on top of the positive
			// TripId and UnitSessionSN the base requires.
			get { return base.IsValid && (byte)Direction < 2; }
		}

		public override string ToString()
		{
			var res = string.Format("{0}, Direction: {1}, SpeedKmh: {2},  DeviceNum: {3}, LowVisibility {4}",
				base.ToString(), Direction, MESpeedKmh, MEDeviceNumber, MELowVisibility);
			Contract.Ensures(res != null);
			return res;
		}

		public bool Equals(MELaneDepartureData other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			return base.Equals(other) && other.Direction == Direction && other.MESpeedKmh == MESpeedKmh && other.MEDeviceNumber == MEDeviceNumber && other.MELowVisibility == MELowVisibility;
		}

		public override bool Equals(object obj)
		{
			// Reference checks run first; an object of another type becomes null through as and
			// compares false.
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			return Equals(obj as MELaneDepartureData);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int result = base.GetHashCode();
				result = (result * 397) ^ Direction.GetHashCode();
				result = (result * 397) ^ MESpeedKmh.GetHashCode();
				result = (result * 397) ^ MEDeviceNumber.GetHashCode();
				result = (result * 397) ^ MELowVisibility.GetHashCode();
				return result;
			}
		}
	}
}
