/*
 * Serializable posted-speed event that adds start, max and end locations, a speed limit in km/h, a
 * limit type and a ManoeuvreSeverity to UnitSessionData. A copying constructor builds it from any
 * IPostedSpeedExtendedData. Duration derives the elapsed time from the start and end timestamps.
 * Equals compares the base part and all six tagged properties, and GetHashCode mixes the same
 * values, so equal objects get equal hashes.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
    [ProtoContract(60)]
    public class PostedSpeedExtendedData : UnitSessionData, IPostedSpeedExtendedData
    {
        [ProtoMember(1)]
        public LocationInfo StartLocation { get; set; }
        [ProtoMember(2)]
        public LocationInfo MaxLocation { get; set; }
        [ProtoMember(3)]
        public LocationInfo EndLocation { get; set; }
        [ProtoMember(4)]
        public double SpeedLimitKmh { get; set; }
        [ProtoMember(5)]
        public SpeedLimitType LimitType { get; set; }
        [ProtoMember(6)]
        public Unit.Maneuver.ManoeuvreSeverity Severity { get; set; }

        public PostedSpeedExtendedData()
        {

        }

        /// <summary>
        /// Copies the three LocationInfo references as they are, so the new object shares them with
        /// the source.
        /// </summary>
        public PostedSpeedExtendedData(IPostedSpeedExtendedData data) : base(data)
        {
            StartLocation = data.StartLocation;
            MaxLocation = data.MaxLocation;
            EndLocation = data.EndLocation;
            SpeedLimitKmh = data.SpeedLimitKmh;
            LimitType = data.LimitType;
            Severity = data.Severity;
        }

        /// <summary>
        /// Has no ProtoMember tag and is not part of Equals or GetHashCode; it is recomputed from
        /// the two locations on every read.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                // If either end location is missing, the result is zero and no exception is
                // thrown.
                if (StartLocation == null || EndLocation == null)
                    return TimeSpan.Zero;
                // DateTime.MinValue is treated as an unset timestamp, so a half-filled record
                // reports zero rather than a huge span.
                if (StartLocation.Timestamp == DateTime.MinValue || EndLocation.Timestamp == DateTime.MinValue)
                    return TimeSpan.Zero;
                // Example: a start at 10:00:00 and an end at 10:00:45 give 45 seconds; an end
                // earlier than the start gives a negative span.
                return EndLocation.Timestamp - StartLocation.Timestamp;
            }
        }

        public override string ToString()
        {
            return $"{base.ToString()}, StartLocation: {StartLocation}, MaxLocation: {MaxLocation}, EndLocation: {EndLocation}," +
                   $" SpeedLimitKmh: {SpeedLimitKmh}, LimitType: {LimitType}, Severity {Severity}";
        }

        /// <summary>
        /// The reference check ends a self-comparison early. The two-argument Equals calls resolve
        /// to the static object.Equals, so two null locations count as equal and non-null locations
        /// defer to LocationInfo.Equals.
        /// </summary>
        public bool Equals(PostedSpeedExtendedData other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return base.Equals(other) && Equals(other.StartLocation, StartLocation) && Equals(other.MaxLocation, MaxLocation) && Equals(other.EndLocation, EndLocation) && other.SpeedLimitKmh.Equals(SpeedLimitKmh) && other.LimitType.Equals(LimitType) && other.Severity.Equals(Severity);
        }

        /// <summary>
        /// An object of any other type becomes null through the as cast, so the typed overload
        /// returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            return Equals(obj as PostedSpeedExtendedData);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 and XOR steps wrap on overflow instead of
            // throwing; null locations contribute 0.
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ (StartLocation != null ? StartLocation.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (MaxLocation != null ? MaxLocation.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (EndLocation != null ? EndLocation.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ SpeedLimitKmh.GetHashCode();
                hashCode = (hashCode * 397) ^ LimitType.GetHashCode();
                hashCode = (hashCode * 397) ^ Severity.GetHashCode();
                return hashCode;
            }
        }
    }
}
