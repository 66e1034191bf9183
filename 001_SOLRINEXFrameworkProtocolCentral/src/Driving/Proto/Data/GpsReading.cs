/*
 * Holds one GPS reading of a driving event: the measured speed, heading, latitude, longitude and
 * time, plus data matched onto it afterwards, such as address, distance, geofence ids and
 * landmark. Equality and hashing use only the five measured values, so two readings with different
 * addresses or geofences still compare equal and share a hash. ToString adds the address for
 * display. The time is stored in a ProtoDateTime wrapper for protobuf, while Time exposes it as a
 * DateTime for callers and XML.
 */
using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// One GPS reading of a driving event: speed, heading, position and time, plus what was
    /// matched to it later (address, geofences, landmark). Compares by the reading itself
    /// (speed, heading, position and time); the matched data takes no part in equality.
    /// </summary>
    [ProtoContract]
    public class GpsReading
    {
        [ProtoMember(1)]
        [XmlAttribute]
        public double SpeedKmh { get; set; }

        [ProtoMember(2)]
        [XmlAttribute]
        public int Heading { get; set; }

        [ProtoMember(3)]
        [XmlAttribute]
        public double Latitude { get; set; }

        [ProtoMember(4)]
        [XmlAttribute]
        public double Longitude { get; set; }

        /// <summary>
        /// The time of the reading.
        /// (workaround for XML serializer that doesn't support certain resolutions)
        /// </summary>
        [ProtoMember(5)]
        [XmlIgnore]
        public ProtoDateTime TimeWrapper { get; set; }

        [ProtoMember(6)]
        public Address Address { get; set; }

        [ProtoMember(7)]
        [XmlAttribute]
        public double DistanceMeters { get; set; }

        [ProtoMember(8)]
        public int[] CorrespondingGeoFences { get; set; }

        [ProtoMember(9)]
        public int[] PreviousCorrespondingGeoFences { get; set; }

        [ProtoMember(10)]
        [XmlAttribute]
        public int MatchedLandmarkId { get; set; }

        [ProtoMember(11)]
        [XmlAttribute]
        public int MatchedLandmarkTagId { get; set; }

        [ProtoMember(12)]
        [XmlAttribute]
        public string MatchedLandmarkTagName { get; set; }

        [ProtoMember(13)]
        [XmlAttribute]
        public string MatchedLandmarkName { get; set; }

        public GpsReading()
        {
        }

        /// <summary>
        /// Sets only the measured values; the address, distance, geofence arrays and landmark
        /// fields keep their defaults (null or zero) until set, for example by an object
        /// initializer as DrivingEvent.CopyLocation does.
        /// </summary>
        public GpsReading(double speedKmh, int heading, double latitude, double longitude, DateTime time)
        {
            SpeedKmh = speedKmh;
            Heading = heading;
            Latitude = latitude;
            Longitude = longitude;
            Time = time;
        }

        [XmlAttribute]
        public DateTime Time
        {
            get { return TimeWrapper; }
            set { TimeWrapper = value; }
        }

        /// <summary>
        /// Compares speed, latitude and longitude with double.Equals, so NaN equals NaN here; a
        /// reading whose latitude was set to 90 by DrivingEvent.ClearLocation no longer equals its
        /// uncleared copy.
        /// </summary>
        public bool Equals(GpsReading other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.SpeedKmh.Equals(SpeedKmh) && other.Heading == Heading && other.Latitude.Equals(Latitude) &&
                   other.Longitude.Equals(Longitude) && other.Time.Equals(Time);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact type, so an instance of a derived class never equals a plain
            // GpsReading through this overload.
            if (obj.GetType() != typeof(GpsReading)) return false;
            return Equals((GpsReading)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplies by 397 and xors in each measured field in unchecked arithmetic, so
                // overflow wraps instead of throwing; it must hash the same fields that Equals
                // compares.
                int result = SpeedKmh.GetHashCode();
                result = (result * 397) ^ Heading;
                result = (result * 397) ^ Latitude.GetHashCode();
                result = (result * 397) ^ Longitude.GetHashCode();
                result = (result * 397) ^ Time.GetHashCode();
                return result;
            }
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return string.Format("SpeedKmh: {0}, Heading: {1}, Latitude: {2}, Longitude: {3}, Time: {4}, Address: {5}",
                                 SpeedKmh, Heading, Latitude, Longitude, Time, Address);
        }
    }
}
