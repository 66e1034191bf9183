/*
 * Message data for a headway event, adding severity, minimum and average headway, a duration in
 * seconds, average speed, start and end locations and device bytes to UnitSessionData. Severity is
 * kept as a raw byte so that the setter can fold variant values together and the getter can filter
 * what it returns. Duration is derived lazily from EventDuration and cached. Validity, equality
 * and hashing build on the base class.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using System;
using System.Diagnostics.Contracts;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
	[ProtoContract(17)]
	public class MEHeadwayData : UnitSessionData, IMEHeadwayData
	{
		public MEHeadwayData()
		{ }

		public MEHeadwayData(IMEHeadwayData data)
			: base(data)
		{
			Severity = data.Severity;
			HeadwayMin = data.HeadwayMin;
			HeadwayAvg = data.HeadwayAvg;
			EventDuration = data.EventDuration;
			SpeedAvg = data.SpeedAvg;
			StartLocation = data.StartLocation;
			EndLocation = data.EndLocation;
			MEDeviceNumber = data.MEDeviceNumber;
			MELowVisibility = data.MELowVisibility;
		}

		public override string ToString()
		{
			// Placeholders 8 and 9 appear before 6 and 7, so device number and low visibility
			// print ahead of the locations even though they come last in the argument list.
			var res = string.Format ("{0}, Severity: {1}, HeadwayMin: {2}, HeadwayAvg: {3}, EventDuration: {4}, SpeedAvg: {5},  DeviceNum: {8}, LowVisibility {9}, StartLocation: {6}, EndLocation: {7}", 
				base.ToString (), Severity, HeadwayMin, HeadwayAvg, EventDuration, SpeedAvg, StartLocation, EndLocation, MEDeviceNumber, MELowVisibility);
			Contract.Ensures (res != null);
			return res;
		}

		private byte _severity;

		[ProtoMember(1)]
		public ManoeuvreSeverity Severity
		{
			get
			{
				// Any stored byte outside Information through UrgentWarning reads back as NONE.
				if (_severity >= (byte)ManoeuvreSeverity.Information && _severity <= (byte)ManoeuvreSeverity.UrgentWarning)
					return (ManoeuvreSeverity)((byte)_severity);

				return ManoeuvreSeverity.NONE;
			}
			set
			{
				// Each type2 variant is folded into its base value, so setting Information_type2
				// reads back as Information. Each value without a case here is stored as 0xFF.
				switch (value)
				{
					case ManoeuvreSeverity.NONE:
						_severity = (byte)ManoeuvreSeverity.NONE;
						break;
					case ManoeuvreSeverity.Information:
					case ManoeuvreSeverity.Information_type2:
						_severity = (byte)ManoeuvreSeverity.Information;
						break;
					case ManoeuvreSeverity.Icon_And_Text_Warning:
					case ManoeuvreSeverity.Icon_And_Text_Warning_type2:
						_severity = (byte)ManoeuvreSeverity.Icon_And_Text_Warning;
						break;
					default:
						_severity = (byte)0xFF;
						break;
				}
			}
		}

		[ProtoMember(2)]
		public byte HeadwayMin { get; set; }

		[ProtoMember(3)]
		public short HeadwayAvg { get; set; }

		[ProtoMember(4)]
		public ushort EventDuration { get; set; }

		[ProtoMember(5)]
		public byte SpeedAvg { get; set; }

		[ProtoMember(6)]
		public LocationInfo StartLocation { get; set; }

		[ProtoMember(7)]
		public LocationInfo EndLocation { get; set; }

		[ProtoMember(8)]
		public byte MEDeviceNumber { get; set; }

		[ProtoMember(9)]
		public byte MELowVisibility { get; set; }

		/// <summary>
		/// Cache for Duration; zero means not yet computed.
		/// </summary>
		private TimeSpan _duration = TimeSpan.Zero;

		public TimeSpan Duration
		{
			get
			{
				// Built on the first read where EventDuration is nonzero and reused afterwards, so
				// EventDuration 90 gives 00:01:30; with EventDuration 0 it stays zero.
				if (_duration == TimeSpan.Zero && EventDuration > 0)
					_duration = new TimeSpan(0, 0, EventDuration);
				return _duration;
			}
		}

		public override bool IsValid
		{
			// Adds a severity check to the base rule that TripId and UnitSessionSN must both be
			// positive.
			get { return base.IsValid && (byte)Severity < 0xFF; }
		}

		public bool Equals(MEHeadwayData other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			// Compares every serialized field including both locations; Duration is derived and
			// not compared.
			return base.Equals(other) && other.Severity == Severity && other.HeadwayMin == HeadwayMin && other.HeadwayAvg == HeadwayAvg &&
				other.EventDuration == EventDuration && other.SpeedAvg == SpeedAvg && other.MEDeviceNumber == MEDeviceNumber && other.MELowVisibility == MELowVisibility &&
				Equals(other.StartLocation, StartLocation) && Equals(other.EndLocation, EndLocation);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			return Equals(obj as MEHeadwayData);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int result = base.GetHashCode();
				// Severity is hashed through its getter, so two raw bytes that both read back as
				// NONE hash alike.
				result = (result * 397) ^ Severity.GetHashCode();
				result = (result * 397) ^ HeadwayMin.GetHashCode();
				result = (result * 397) ^ HeadwayAvg.GetHashCode();
				result = (result * 397) ^ EventDuration.GetHashCode();
				result = (result * 397) ^ SpeedAvg.GetHashCode();
				result = (result * 397) ^ MEDeviceNumber.GetHashCode();
				result = (result * 397) ^ MELowVisibility.GetHashCode();
				result = (result * 397) ^ (StartLocation != null ? StartLocation.GetHashCode() : 0);
				result = (result * 397) ^ (EndLocation != null ? EndLocation.GetHashCode() : 0);
				return result;
			}
		}
	}
}
