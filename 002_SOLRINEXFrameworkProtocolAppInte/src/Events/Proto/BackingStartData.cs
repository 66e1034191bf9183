/*
 * Message data for the start of a backing event, adding how long the unit was parked to the
 * UnitSessionData fields. The value is stored and serialized as whole seconds in
 * TimeParkedSeconds, and TimeParked converts to and from TimeSpan; equality and hashing use the
 * seconds field.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using System;
using System.Diagnostics.Contracts;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
	[ProtoContract(11)]
	public class BackingStartData : UnitSessionData, IBackingStartData
	{
		public BackingStartData()
		{ }

		public BackingStartData(IBackingStartData data)
			: base(data)
		{
			TimeParked = data.TimeParked;
		}

		[ProtoMember(1)]
		public int TimeParkedSeconds { get; set; }

		public TimeSpan TimeParked
		{
			get { return TimeSpan.FromSeconds(TimeParkedSeconds); }
			// The cast truncates toward zero, so 90.7 seconds is stored as 90 and reads back as
			// 00:01:30.
			set { TimeParkedSeconds = (int)value.TotalSeconds; }
		}

		public override bool Equals(object obj)
		{	
			return Equals(obj as BackingStartData);
		}
		
		public bool Equals(BackingStartData other)
		{
			if (ReferenceEquals(null, other)) { return false; }
			if (ReferenceEquals(this, other)) { return true; }
			return base.Equals(other) && other.TimeParkedSeconds == TimeParkedSeconds;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				return (base.GetHashCode() * 397) ^ TimeParkedSeconds;
			}
		}

		public override string ToString()
		{
			var res = string.Format ("{0}, TimeParked: {1}", base.ToString (), TimeParked);
			Contract.Ensures (res != null);
			return res;
		}

	}
}
