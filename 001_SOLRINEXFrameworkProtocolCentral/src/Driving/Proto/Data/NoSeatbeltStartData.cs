/*
 * Event data for a no-seatbelt start, extending the unsafe-event base with a Source field and
 * value equality. The event is treated as a single moment: start and end time both come from
 * Location.Time, and start and end speed both come from Location.SpeedKmh, so the event has zero
 * length.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Dict = System.Collections.Generic.Dictionary<int, SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data.Addon>;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
	[ProtoContract(tag: 40)]
	public class NoSeatbeltStartData : UnsafeEventBaseData, INoSeatbeltStartData
	{
		[ProtoMember(1)] public UnsafeEventSource Source { get; set; }

		public NoSeatbeltStartData() { }
		public NoSeatbeltStartData(IDrivingEvent drivingEvent) : base(drivingEvent) { }
		public NoSeatbeltStartData(IUnsafeEventData unsafeEvent) : base(unsafeEvent) { }
		/// <summary>
		/// Copy constructor: the base copies its own state and Source is copied here.
		/// </summary>
		protected NoSeatbeltStartData(NoSeatbeltStartData noSeatbeltData) : base(noSeatbeltData) { Source = noSeatbeltData.Source; }

		[XmlAttribute]
		public override DateTime StartTime { get { return Location.Time; } }
		
		[XmlIgnore]
		public override DateTime EndTime { get { return StartTime; } }
		
		[XmlIgnore]
		public override double StartSpeedKmh { get { return Location.SpeedKmh; } }
		
		[XmlIgnore]
		public override double EndSpeedKmh { get { return StartSpeedKmh; } }


		public bool Equals(NoSeatbeltStartData other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			return base.Equals(other) && Equals(other.Source, Source);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Uses as rather than an exact type check, so any object that is not a
			// NoSeatbeltStartData becomes null and yields false through the typed overload.
			return Equals(obj as NoSeatbeltStartData);
		}

		public override int GetHashCode()
		{
			return (base.GetHashCode()*397) ^ Source.GetHashCode();
		}

		public override string ToString()
		{
			Contract.Ensures(Contract.Result<string>() != null);
			var str = string.Format("{0}, Source: {1}", base.ToString(), Source);
			return str;
		}
	}
}
