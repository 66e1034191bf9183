/*
 * Common payload for unit event messages: unit id, firmware and device version, trip id, session
 * sequence number, source and location, on top of the message times from AppData. The event
 * classes here call its copy constructor and chain their Equals, GetHashCode, ToString and IsValid
 * to it. A message is valid only when both the trip id and the session sequence number are
 * positive, and it is routed by unit id. Speed and time helpers read from Location and fall back
 * to fixed values when it is null.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Proto;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using System.Diagnostics.Contracts;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
	[ProtoContract(15)]
	public class UnitSessionData : AppData, IUnitSessionData
	{
		public UnitSessionData()
		{ }

		public UnitSessionData(IUnitSessionData data)
			: base(data)
		{
			UnitId = data.UnitId;
			UnitFirmwareVersion = data.UnitFirmwareVersion;
			DeviceVersion = data.DeviceVersion;
			TripId = data.TripId;
			UnitSessionSN = data.UnitSessionSN;
			Source = data.Source;
			Location = data.Location;
		}

		[ProtoMember(1)]
		public uint UnitId { get; set; }

		[ProtoMember(2)]
		public int UnitFirmwareVersion { get; set; }

        [ProtoMember(3)]
        public DeviceVersions DeviceVersion { get; set; }

		[ProtoMember(4)]
        public long TripId { get; set; }

		[ProtoMember(5)]
        public int UnitSessionSN { get; set; }

		[ProtoMember(6)]
		public LocationInfo Location { get; set; }

		[ProtoMember(7)]
		public Source Source { get; set; }

		/// <summary>
		/// Zero marks a missing trip id; any positive value counts as set.
		/// </summary>
		const int NoTripId = 0;
		// unit pushes the values starting from 1 and not from 0
		const int NoSsn = 0;

		public bool IsTripIdValid { get { return TripId > NoTripId; } }

		public bool IsUnitSessionSNValid { get { return UnitSessionSN > NoSsn; } }

		/// <summary>
		/// Routing uses the unit id cast to int, so all messages from one unit share a key.
		/// </summary>
		public override int RoutingKey { get { return (int)UnitId; } }
		public override bool IsValid { get { return IsTripIdValid && IsUnitSessionSNValid; } }

		/// <summary>
		/// -1.0 stands for no location; callers must test for it before using the value.
		/// </summary>
		public double SpeedKm { get { return Location != null ? Location.SpeedKmh : -1.0; } }

		public double SpeedMiles { get { return Location != null ? Utils.ToMph(Location.SpeedKmh) : -1.0; } }

		/// <summary>
		/// With no location this returns DateTime.MinValue, the same value BackingData.Duration
		/// treats as unset.
		/// </summary>
		public System.DateTime Time { get { return Location != null ? Location.Timestamp : System.DateTime.MinValue; } }

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			if (!(obj is UnitSessionData))
				return false;
			return Equals((UnitSessionData)obj);
		}

		public bool Equals(UnitSessionData other)
		{
			if (ReferenceEquals(null, other))
				return false;
			if (ReferenceEquals(this, other))
				return true;
			// Location, Source and the AppData message times take no part in equality;
			// DeviceVersion goes through static Equals so a null on either side is handled. The
			// validity flags derive from TripId and UnitSessionSN, so comparing them adds no extra
			// condition.
			return other.UnitId == UnitId && other.UnitFirmwareVersion == UnitFirmwareVersion && Equals(other.DeviceVersion, DeviceVersion) &&
				other.TripId == TripId && other.IsTripIdValid.Equals(IsTripIdValid) && other.UnitSessionSN == UnitSessionSN && other.IsUnitSessionSNValid.Equals(IsUnitSessionSNValid);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				var result = UnitId.GetHashCode();
				result = (result * 397) ^ UnitFirmwareVersion;
				result = (result * 397) ^ (DeviceVersion != null ? DeviceVersion.GetHashCode() : 0);
				result = (result * 397) ^ TripId.GetHashCode();
				result = (result * 397) ^ IsTripIdValid.GetHashCode();
				result = (result * 397) ^ UnitSessionSN.GetHashCode();
				result = (result * 397) ^ IsUnitSessionSNValid.GetHashCode();
				return result;
			}
		}

		public override string ToString()
		{
			var res = string.Format("{0}, UnitId: [{1}], UnitFirmwareVersion: {2}, DeviceVersion: {3}, TripId: {4}, IsTripIdValid: {5}, UnitSessionSN: {6}, IsUnitSessionSNValid: {7}",
				base.ToString(), UnitId, UnitFirmwareVersion, DeviceVersion, TripId, IsTripIdValid, UnitSessionSN, IsUnitSessionSNValid);
			Contract.Ensures(res != null);
			return res;
		}
	}
}
