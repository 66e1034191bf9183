/*
 * Summarizes one trip as a driving event built from its start data, end data and eco statistics,
 * plus a CentralSessionId. The time and distance properties read straight through to StartData and
 * EndData, so both must be set before those properties are read. Equality and hashing add the four
 * own members on top of the base's.
 */
using System;
using System.Diagnostics.Contracts;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    [ProtoContract(tag: 37)]
    public class TripSummaryData : DrivingEvent, ITripSummaryData
    {
			[ProtoMember(1)]
		  public long CentralSessionId { get; set; }
			[ProtoMember(2)]
		  public TripEcoStatisticsData EcoStatistics { get; set; }
			[ProtoMember(3)]
		  public TripStartData StartData { get; set; }
			[ProtoMember(4)]
			public TripEndData EndData { get; set; }
		#region Constructors

		public TripSummaryData() { }

		/// <summary>
		/// The base event is built from endData, not from startData.
		/// </summary>
		public TripSummaryData(long centralSessionId, TripStartData startData, TripEndData endData, TripEcoStatisticsData ecoStatistics) : base(endData)
		{ 
			CentralSessionId = centralSessionId;
      StartData = startData;
      EndData = endData;
      EcoStatistics = ecoStatistics;
		}

		#endregion

		#region IDrivingEvent Implementation
		public DateTime StartTime { get { return StartData.StartTime; } }
		/// <summary>
		/// Computed from the two sub-records on each read: a trip starting at 08:10 and ending at
		/// 08:55 gives 45 minutes, and an end earlier than the start gives a negative span.
		/// </summary>
		public TimeSpan Duration { get { return EndTime.Subtract(StartTime); } }

		#endregion
		#region ITripSummaryData implementation

	
		public double DistanceKm { get { return EndData.DistanceKm; } }
		public double DistanceMiles {get { return EndData.DistanceMiles; } }
		public DateTime EndTime { get { return EndData.EndTime; } }

		#endregion
		#region Equality members

		public bool Equals(TripSummaryData other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			return base.Equals(other) && other.CentralSessionId == CentralSessionId && Equals(other.EcoStatistics, EcoStatistics) && Equals(other.StartData, StartData) && Equals(other.EndData, EndData);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// The as cast turns an object of another type into null, so it returns false through
			// the typed overload.
			return Equals(obj as TripSummaryData);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int result = base.GetHashCode();
				result = (result*397) ^ CentralSessionId.GetHashCode();
				result = (result * 397) ^ (EcoStatistics != null ? EcoStatistics.GetHashCode() : 0); 
				result = (result * 397) ^ (StartData != null ? StartData.GetHashCode() : 0);
				result = (result * 397) ^ (EndData != null ? EndData.GetHashCode() : 0);
				return result;
			}
		}

		public override string ToString()
		{
			Contract.Ensures(Contract.Result<string>() != null);
			var str = string.Format("{0}, CentralSessionId: {1}, EcoStatistics: [{2}], StartData: [{3}], EndData: [{4}]",
				base.ToString(), CentralSessionId, EcoStatistics, StartData, EndData);
			return str;
		}
		#endregion
	}
}
