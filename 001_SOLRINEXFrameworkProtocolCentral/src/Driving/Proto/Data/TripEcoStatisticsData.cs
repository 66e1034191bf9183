/*
 * Carries eco and fuel statistics of a trip session as a driving event: the shared DrivingEvent
 * fields plus acceleration, speed, sample and fuel counters and the session's start and end times.
 * It is tagged 35, the tag under which it is registered as a subtype of DrivingEvent. The session
 * times follow the base's pattern: protobuf serializes a ProtoDateTime wrapper, and XML writes a
 * DateTime attribute over it. Equality, hashing and text extend the DrivingEvent versions.
 */
using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// Eco and fuel statistics of a trip session, a value object (compares by value).
    /// </summary>
    [ProtoContract(35)]
    public class TripEcoStatisticsData : DrivingEvent, ITripEcoStatisticsData
    {
        [ProtoMember(1)]
        public int VarAccX { get; set; }
        [ProtoMember(2)]
        public int XNegAcc { get; set; }
        [ProtoMember(3)]
        public int PercentTimeInEcoSpeed { get; set; }
        [ProtoMember(4)]
        public int PercentTimeInXNegAcc { get; set; }
        [ProtoMember(5)]
        public int ValidGPSSamples { get; set; }
        [ProtoMember(6)]
        public int AvgSpeed { get; set; }
        [ProtoMember(7)]
        public int VarSpeed { get; set; }
        [ProtoMember(8)]
        public int MaxSpeed { get; set; }
        [ProtoMember(9)]
        public long AccSampleRate { get; set; }
        [ProtoMember(10)]
        public long CentralSessionId { get; set; }
        [ProtoMember(11), XmlIgnore]
        public ProtoDateTime TripSessionStartTimeWrapper { get; set; }
        [ProtoMember(12), XmlIgnore]
        public ProtoDateTime TripSessionEndTimeWrapper { get; set; }
        [ProtoMember(13)]
        public double KMsPerLiter { get; set; }
        [ProtoMember(14)]
        public double LitersUsed { get; set; }

        /// <summary>
        /// This is the only constructor, so the serializers can create the object. Unlike
        /// FleetSpeedData there is no constructor copying an existing IDrivingEvent, so the base
        /// fields are set through their properties.
        /// </summary>
        public TripEcoStatisticsData()
        {
        }

        [XmlAttribute]
        public DateTime TripSessionStartTime
        {
            get { return TripSessionStartTimeWrapper; }
            set { TripSessionStartTimeWrapper = value; }
        }

        [XmlAttribute]
        public DateTime TripSessionEndTime
        {
            get { return TripSessionEndTimeWrapper; }
            set { TripSessionEndTimeWrapper = value; }
        }

        public bool Equals(TripEcoStatisticsData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Starts with DrivingEvent's comparison, so vehicle, driver, trip, location, times and
            // validity must match, then compares every own member. The double fuel values use
            // double.Equals, an exact match rather than one within a tolerance.
            return base.Equals(other) && other.VarAccX == VarAccX && other.XNegAcc == XNegAcc &&
                   other.PercentTimeInEcoSpeed == PercentTimeInEcoSpeed && other.PercentTimeInXNegAcc == PercentTimeInXNegAcc &&
                   other.ValidGPSSamples == ValidGPSSamples && other.AvgSpeed == AvgSpeed && other.VarSpeed == VarSpeed &&
                   other.MaxSpeed == MaxSpeed && other.AccSampleRate == AccSampleRate && other.CentralSessionId == CentralSessionId &&
                   other.TripSessionStartTime.Equals(TripSessionStartTime) && other.TripSessionEndTime.Equals(TripSessionEndTime) &&
                   other.KMsPerLiter.Equals(KMsPerLiter) && other.LitersUsed.Equals(LitersUsed);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The as cast turns any object that is not a TripEcoStatisticsData into null, and the
            // typed overload answers null with false.
            return Equals(obj as TripEcoStatisticsData);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Seeds with the DrivingEvent hash so that every field compared in Equals also
                // feeds the hash. Int members are xored in directly and long and double members
                // through their GetHashCode, all in unchecked arithmetic where overflow wraps.
                int result = base.GetHashCode();
                result = (result * 397) ^ VarAccX;
                result = (result * 397) ^ XNegAcc;
                result = (result * 397) ^ PercentTimeInEcoSpeed;
                result = (result * 397) ^ PercentTimeInXNegAcc;
                result = (result * 397) ^ ValidGPSSamples;
                result = (result * 397) ^ AvgSpeed;
                result = (result * 397) ^ VarSpeed;
                result = (result * 397) ^ MaxSpeed;
                result = (result * 397) ^ AccSampleRate.GetHashCode();
                result = (result * 397) ^ CentralSessionId.GetHashCode();
                result = (result * 397) ^ TripSessionStartTime.GetHashCode();
                result = (result * 397) ^ TripSessionEndTime.GetHashCode();
                result = (result * 397) ^ KMsPerLiter.GetHashCode();
                result = (result * 397) ^ LitersUsed.GetHashCode();
                return result;
            }
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Appends only part of the statistics to the base text; the variance, acceleration,
            // sample and percentage counters are left out.
            return string.Format("{0}, CentralSessionId: {1}, TripSessionStartTime: {2}, TripSessionEndTime: {3}" +
                                 ", AvgSpeed: {4}, MaxSpeed: {5}, KMsPerLiter: {6}, LitersUsed: {7}",
                                 base.ToString(), CentralSessionId, TripSessionStartTime, TripSessionEndTime,
                                 AvgSpeed, MaxSpeed, KMsPerLiter, LitersUsed);
        }
    }
}
