/*
 * Message data for a backing event, extending BackingStartData with a maximum and an end location.
 * The start location is not a field of its own: StartLocation reads and writes the inherited
 * Location, so it is serialized as that base member. Equality and hashing chain to the base class
 * and then add the two locations.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using System;
using System.Diagnostics.Contracts;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
	[ProtoContract(12)]
	public class BackingData : BackingStartData, IBackingData
	{
		public BackingData()
		{ }

		public BackingData(IBackingData data)
			: base(data)
		{
			MaxLocation = data.MaxLocation;
			EndLocation = data.EndLocation;
		}

		[ProtoMember(1)]
		public LocationInfo MaxLocation { get; set; }

		[ProtoMember(2)]
		public LocationInfo EndLocation { get; set; }

		public LocationInfo StartLocation
		{
			get { return Location; }
			set { Location = value; }
		}

		public TimeSpan Duration
		{
			get
			{
				// Zero when either location is missing or either timestamp is DateTime.MinValue;
				// otherwise end minus start, so 10:00:00 to 10:05:30 gives 00:05:30.
				if ((StartLocation == null) || (EndLocation == null)) return TimeSpan.Zero;
				return (StartLocation.Timestamp == DateTime.MinValue || EndLocation.Timestamp == DateTime.MinValue)
						   ? TimeSpan.Zero
						   : EndLocation.Timestamp - StartLocation.Timestamp;
			}
		}

		public override bool Equals(object obj)
		{	
			return Equals(obj as BackingData);
		}
		
		public bool Equals(BackingData other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			return base.Equals(other) && Equals(other.MaxLocation, MaxLocation) && Equals(other.EndLocation, EndLocation);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				var result = base.GetHashCode();
				// Multiply by 397 then xor, inside unchecked so overflow wraps; a null location
				// contributes 0.
				result = (result * 397) ^ (MaxLocation != null ? MaxLocation.GetHashCode() : 0);
				result = (result * 397) ^ (EndLocation != null ? EndLocation.GetHashCode() : 0);
				return result;
			}
		}

		public override string ToString()
		{
			var res = string.Format ("{0}, MaLocation: {1}, Duration: {2}, EndLocation: {3}", base.ToString (), MaxLocation, Duration, EndLocation);
			Contract.Ensures (res != null);
			return res;
		}
	}
}
