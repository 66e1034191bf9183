/*
 * A serializable snapshot of one driving event, readable through protobuf and XML, that also keeps
 * an ordered array of the GPS readings merged into it. The copying constructor pulls every field
 * from any IDrivingEvent and rebuilds Location as a fresh GpsReading, and Clone reuses that
 * constructor. GetClearLocationData clones first and then wipes the clone's Location, so the
 * source object keeps its coordinates. Times live in ProtoDateTime wrappers for protobuf and
 * surface as DateTime attributes for XML. Equality and hashing cover every scalar field and,
 * through Equals(object), each element of Locations in order.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// Driving event class, this is a value object (so it compares by value)
    /// </summary>
    [ProtoContract]
    public class AggregatedGpsDrivingEvent : ProtoMessage<AggregatedGpsDrivingEvent>, IDrivingEvent, ICloneable
    {
        /// <summary>
        /// Stores the equipment that was used to create the event
        /// </summary>
        [ProtoMember(1)]
        public Vehicle Vehicle { get; set; }

        /// <summary>
        /// Sotres the details for the driver that was driving at the time of the event
        /// </summary>
        [ProtoMember(2)]
        public Driver Driver { get; set; }

        /// <summary>
        /// Stores the organizational unit of the event
        /// </summary>
        [ProtoMember(3)]
        public OrganizationalUnit Ou { get; set; }

        /// <summary>
        /// Sotres the trip that event happened in.
        /// </summary>
        [ProtoMember(4)]
        public Trip Trip { get; set; }

        /// <summary>
        /// The location where the event happened
        /// </summary>
        [ProtoMember(5)]
        public GpsReading Location { get; set; }

        /// <summary>
        /// The time when the report was recieved.
        /// (workaround for XML serializer that doesn't support certain resolutions)
        /// </summary>
        [ProtoMember(6)]
        [XmlIgnore]
        public ProtoDateTime ReceivedTimeWrapper { get; set; }

        /// <summary>
        /// The time the event happened in.
        /// (workaround for XML serializer that doesn't support certain resolutions)
        /// </summary>
        [ProtoMember(7)]
        [XmlIgnore]
        public ProtoDateTime EventTimeWrapper { get; set; }

        /// <summary>
        /// Backing field of IsValid
        /// </summary>
        [ProtoMember(8)]
        public bool IsValidField { get; set; }

        /// <summary>
        /// Start time of the trip. It is copied by the constructor, written to protobuf as field 9,
        /// and is part of both equality checks and the hash.
        /// </summary>
        [ProtoMember(9)]
        public virtual DateTime TripStartTime { get; set; }

        /// <summary>
        /// The locations that were aggregated
        /// </summary>
        [ProtoMember(10)]
        public GpsReading[] Locations { get; set; }

        /// <summary>
        /// Leaves every member at its default (null, false or default DateTime) until set.
        /// </summary>
        public AggregatedGpsDrivingEvent()
        {
        }

        /// <summary>
        /// Copies from any IDrivingEvent, which must not be null because its members are read at
        /// once. Vehicle, Driver, Ou and Trip are assigned as they are, and Locations is left null.
        /// </summary>
        public AggregatedGpsDrivingEvent(IDrivingEvent drivingEvent)
        {
            Vehicle = drivingEvent.Vehicle;
            Driver = drivingEvent.Driver;
            Ou = drivingEvent.Ou;
            Trip = drivingEvent.Trip;
            Location = drivingEvent.Location;
            ReceivedTime = drivingEvent.ReceivedTime;
            EventTime = drivingEvent.EventTime;
            IsValid = drivingEvent.IsValid;
            TripStartTime = drivingEvent.TripStartTime;
            // Location was first assigned the source's reading. When there is one, it is replaced
            // by a new GpsReading built from the same values, so later changes to this copy's
            // Location, such as ClearLocation, leave the source reading unchanged. Address is not
            // among the copied members.
            if (drivingEvent.Location != null)
            {
                Location = new GpsReading(
                    drivingEvent.Location.SpeedKmh, drivingEvent.Location.Heading,
                    drivingEvent.Location.Latitude, drivingEvent.Location.Longitude,
                    drivingEvent.Location.Time)
                {
                    DistanceMeters = drivingEvent.Location.DistanceMeters,
                    CorrespondingGeoFences = drivingEvent.Location.CorrespondingGeoFences,
                    PreviousCorrespondingGeoFences = drivingEvent.Location.PreviousCorrespondingGeoFences,
                    MatchedLandmarkId = drivingEvent.Location.MatchedLandmarkId,
                    MatchedLandmarkTagId = drivingEvent.Location.MatchedLandmarkTagId,
                    MatchedLandmarkTagName = drivingEvent.Location.MatchedLandmarkTagName,
                    MatchedLandmarkName = drivingEvent.Location.MatchedLandmarkName
                };
            }
        }

        /// <summary>
        /// Locations is stored as the given array, not a copy, so the caller and this event see the
        /// same elements.
        /// </summary>
        public AggregatedGpsDrivingEvent(IDrivingEvent drivingEvent, GpsReading[] locations) : this(drivingEvent)
        {
            Locations = locations;
        }

        /// <summary>
        /// XML view of the protobuf wrapper: reading converts ReceivedTimeWrapper to DateTime, and
        /// writing wraps the value back into it.
        /// </summary>
        [XmlAttribute]
        public DateTime ReceivedTime
        {
            get { return ReceivedTimeWrapper; }
            set { ReceivedTimeWrapper = value; }
        }

        [XmlAttribute]
        public DateTime EventTime
        {
            get { return EventTimeWrapper; }
            set { EventTimeWrapper = value; }
        }

        /// <summary>
        /// Returns true only when this event has a Location equal to the given reading; the
        /// aggregated Locations array is not searched.
        /// </summary>
        public virtual bool ContainsLocation(GpsReading location)
        {
            return Location != null && Location.Equals(location);
        }

        /// <summary>
        /// Clears location data on a clone, not on this instance: Clone builds a new event with its
        /// own Location object, and ClearLocation then overwrites that copy. The shared Locations
        /// array is not touched.
        /// </summary>
        public virtual IDrivingEvent GetClearLocationData()
        {
            var drivingEvent = Clone() as AggregatedGpsDrivingEvent;
            if (drivingEvent != null)
            {
                drivingEvent.ClearLocation();
                return drivingEvent;
            }
            return null;
        }

        /// <summary>
        /// Mutates Location in place, setting its latitude to 90 and dropping its address; an event
        /// without a Location is left as is. Call it on a copy when the original must keep its
        /// data.
        /// </summary>
        protected virtual void ClearLocation()
        {
            if (Location == null)
                return;

            Location.Latitude = 90d;
            Location.Address = null;
        }

        /// <summary>
        /// XmlIgnore keeps IsValid out of XML; the value still travels there through the public
        /// IsValidField, and through protobuf as field 8.
        /// </summary>
        [XmlIgnore]
        public override bool IsValid
        {
            get { return IsValidField; }
            set { IsValidField = value; }
        }

        /// <summary>
        /// Routing key, the id of the trip's device (-1 when unknown)
        /// </summary>
        public override int RoutingKey
        {
            // For example, a trip whose device has Id 42 routes with 42, while a missing trip or a
            // missing device both give -1.
            get { return Trip == null || Trip.Device == null ? -1 : Trip.Device.Id; }
        }

        #region Object.Value comparers

        /// <summary>
        /// Compares every scalar and reference field by value but not Locations. Equals(object)
        /// checks Locations before delegating here, so this overload on its own never looks at
        /// Locations.
        /// </summary>
        public bool Equals(AggregatedGpsDrivingEvent other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return Equals(other.Vehicle, Vehicle) && Equals(other.Driver, Driver) && Equals(other.Ou, Ou) &&
                   Equals(other.Trip, Trip) && Equals(other.Location, Location) &&
                   other.ReceivedTime.Equals(ReceivedTime) && other.EventTime.Equals(EventTime) &&
                   other.IsValid.Equals(IsValid) && other.TripStartTime.Equals(TripStartTime);
        }

        /// <summary>
        /// Locations are compared first: they must both be null, or be arrays of equal length with
        /// equal elements at each position. The remaining fields are then compared through the
        /// typed overload. For example, arrays of lengths 2 and 3 fail at the length test before
        /// any element is read.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;

            // A null Locations on either side only matches a null Locations on the other side.
            var drivingEvent = obj as AggregatedGpsDrivingEvent;
            if (drivingEvent == null)
                return false;

            if ((drivingEvent.Locations == null) != (Locations == null))
                return false;

            // Do we have the same number of locations ?
            if (Locations != null && drivingEvent.Locations.Length != Locations.Length)
                return false;

            // Do we have the same values in locations ?
            for (int i = 0; Locations != null && i < Locations.Length; i++)
                if (!Locations[i].Equals(drivingEvent.Locations[i]))
                    return false;

            // obj is already known to be an AggregatedGpsDrivingEvent here, so this cast cannot
            // fail.
            return Equals((AggregatedGpsDrivingEvent)obj);
        }

        /// <summary>
        /// Folds in each field as result*397 XOR its hash, inside unchecked so that overflow wraps
        /// instead of throwing; null members count as 0. Locations elements follow in array order,
        /// matching Equals, which also compares them by position.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = Vehicle != null ? Vehicle.GetHashCode() : 0;
                result = (result * 397) ^ (Driver != null ? Driver.GetHashCode() : 0);
                result = (result * 397) ^ (Ou != null ? Ou.GetHashCode() : 0);
                result = (result * 397) ^ (Trip != null ? Trip.GetHashCode() : 0);
                result = (result * 397) ^ (Location != null ? Location.GetHashCode() : 0);
                result = (result * 397) ^ ReceivedTime.GetHashCode();
                result = (result * 397) ^ EventTime.GetHashCode();
                result = (result * 397) ^ IsValid.GetHashCode();
                result = (result * 397) ^ TripStartTime.GetHashCode();
                if (Locations != null)
                {
                    foreach (GpsReading gpsRecord in Locations)
                    {
                        result = (result * 397) ^ (gpsRecord != null ? gpsRecord.GetHashCode() : 0);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Clone this event
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Goes through the copying constructor, so the clone gets a new Location object but
            // the same Locations array instance.
            return new AggregatedGpsDrivingEvent(this, Locations);
        }

        public override string ToString()
        {
            var sb = new StringBuilder(string.Format("Vehicle: [{0}]" +
                                                      ", Driver: [{1}]" +
                                                      ", Ou: [{2}]" +
                                                      ", Trip: [{3}]" +
                                                      ", Location: [{4}]" +
                                                      ", ReceivedTime: {5}" +
                                                      ", EventTime: {6}" +
                                                      ", IsValidField: {7}" +
                                                      ", TripStartTime: {8}",
                                              Vehicle, Driver, Ou, Trip, Location,
                                              ReceivedTime, EventTime, IsValidField, TripStartTime));
            // Appends one entry per aggregated reading after the fixed fields; for example, two
            // readings give ", Location #0 [...], Location #1 [...]".
            for (int i = 0; Locations != null && i < Locations.Length; i++)
            {
                sb.Append(string.Format(", Location #{0} [", i));
                sb.Append(Locations[i] + "]");
            }
            return sb.ToString();
        }

        #endregion
    }
}
