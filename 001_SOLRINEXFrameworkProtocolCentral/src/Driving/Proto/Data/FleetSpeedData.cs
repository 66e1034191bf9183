using System;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// speed violation data event class: driving above the fleet speed limit between a start and
    /// an end time, comparing by value. The start reading is the base Location.
    /// </summary>
    [ProtoContract(39)]
    public class FleetSpeedData : UnsafeEventBaseData, IFleetSpeedData
    {
        /// <summary>
        /// The readings of the violation, in time order; may be null.
        /// </summary>
        [ProtoMember(1)]
        public GpsReading[] Locations { get; set; }

        [ProtoMember(2)]
        public GpsReading EndLocation { get; set; }

        [ProtoMember(3)]
        public GpsReading MaxLocation { get; set; }

        [ProtoMember(4)]
        [XmlAttribute]
        public double MaxSpeedKmh { get; set; }

        [ProtoMember(5)]
        [XmlAttribute]
        public double SpeedLimitKmh { get; set; }

        /// <summary>
        /// Marked obsolete with error=true, so calling it directly does not compile; it stays for
        /// serializers.
        /// </summary>
        [Obsolete("Use the other CTOR", true)]
        public FleetSpeedData() {}

        public FleetSpeedData(IDrivingEvent drivingEvent, DateTime startTime, DateTime endTime,
                              double maxSpeed, double speedLimit)
            : base(drivingEvent)
        {
            EventType = UnsafeEventType.FleetSpeedViolation;
            EventCategory = UnsafeEventCategory.Speed;
            StartTime = startTime;
            EndTime = endTime;
            MaxSpeedKmh = maxSpeed;
            SpeedLimitKmh = speedLimit;
        }

        /// <summary>
        /// Copy constructor used by Clone.
        /// </summary>
        protected FleetSpeedData(FleetSpeedData data) : base(data)
        {
            Locations = data.Locations == null ? null : data.Locations.Select(CopyLocation).ToArray();
            EndLocation = CopyLocation(data.EndLocation);
            MaxLocation = CopyLocation(data.MaxLocation);
            MaxSpeedKmh = data.MaxSpeedKmh;
            SpeedLimitKmh = data.SpeedLimitKmh;
        }

        [XmlIgnore]
        public GpsReading StartLocation
        {
            get { return Location; }
        }

        public double MaxSpeedMph
        {
            get { return Utils.ToMph(MaxSpeedKmh); }
        }

        public double SpeedLimitMph
        {
            get { return Utils.ToMph(SpeedLimitKmh); }
        }

        /// <summary>
        /// The speed of a speeding event is its maximum speed.
        /// </summary>
        [XmlIgnore]
        public override double SpeedKmh
        {
            get { return MaxSpeedKmh; }
        }

        public virtual object Clone()
        {
            return new FleetSpeedData(this);
        }

        /// <summary>
        /// Works on a clone (of the same type) so the original keeps its readings.
        /// </summary>
        public override IDrivingEvent GetClearLocationData()
        {
            var clone = (FleetSpeedData)Clone();
            clone.ClearLocation();
            return clone;
        }

        /// <summary>
        /// Clears the start reading, then writes latitude 90 and drops the address on the end, the
        /// maximum and every reading of Locations. Null readings are skipped.
        /// </summary>
        protected override void ClearLocation()
        {
            base.ClearLocation();
            foreach (GpsReading reading in new[] { EndLocation, MaxLocation }.Concat(Locations ?? new GpsReading[0]))
            {
                if (reading == null) continue;
                reading.Latitude = 90d;
                reading.Address = null;
            }
        }

        /// <summary>
        /// True when the reading is the start, the end, the maximum or one of the readings.
        /// </summary>
        public override bool ContainsLocation(GpsReading location)
        {
            return base.ContainsLocation(location) ||
                   (EndLocation != null && EndLocation.Equals(location)) ||
                   (MaxLocation != null && MaxLocation.Equals(location)) ||
                   (Locations != null && Locations.Any(l => l != null && l.Equals(location)));
        }

        public bool Equals(FleetSpeedData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) && Equals(other.EndLocation, EndLocation) && Equals(other.MaxLocation, MaxLocation) &&
                   other.MaxSpeedKmh.Equals(MaxSpeedKmh) && other.SpeedLimitKmh.Equals(SpeedLimitKmh) &&
                   ((Locations == null && other.Locations == null) ||
                    (Locations != null && other.Locations != null && Locations.SequenceEqual(other.Locations)));
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as FleetSpeedData);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = base.GetHashCode();
                result = (result * 397) ^ (EndLocation != null ? EndLocation.GetHashCode() : 0);
                result = (result * 397) ^ (MaxLocation != null ? MaxLocation.GetHashCode() : 0);
                result = (result * 397) ^ MaxSpeedKmh.GetHashCode();
                result = (result * 397) ^ SpeedLimitKmh.GetHashCode();
                if (Locations != null)
                {
                    foreach (GpsReading location in Locations)
                    {
                        result = (result * 397) ^ (location != null ? location.GetHashCode() : 0);
                    }
                }
                return result;
            }
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return string.Format("{0}, MaxSpeedKmh: {1}, SpeedLimitKmh: {2}, EndLocation: {3}, MaxLocation: {4}",
                                 base.ToString(), MaxSpeedKmh, SpeedLimitKmh, EndLocation, MaxLocation);
        }
    }
}
