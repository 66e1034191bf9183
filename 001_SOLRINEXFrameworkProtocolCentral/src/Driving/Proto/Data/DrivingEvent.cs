using System;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// Driving event class, this is a value object (so it compares by value).
    /// The root of the driving event payloads: each subtype is registered on it by the tag of its
    /// ProtoContract, so one stream of DrivingEvent carries any of them.
    /// </summary>
    [ProtoContract]
    public class DrivingEvent : ProtoMessage<DrivingEvent>, IDrivingEvent
    {
        /// <summary>
        /// Stores the equipment that was used to create the event
        /// </summary>
        [ProtoMember(1)]
        public Vehicle Vehicle { get; set; }

        /// <summary>
        /// Stores the details for the driver that was driving at the time of the event
        /// </summary>
        [ProtoMember(2)]
        public Driver Driver { get; set; }

        /// <summary>
        /// Stores the organizational unit of the event
        /// </summary>
        [ProtoMember(3)]
        public OrganizationalUnit Ou { get; set; }

        /// <summary>
        /// Stores the trip that event happened in.
        /// </summary>
        [ProtoMember(4)]
        public Trip Trip { get; set; }

        /// <summary>
        /// The location where the event happened
        /// </summary>
        [ProtoMember(5)]
        public GpsReading Location { get; set; }

        /// <summary>
        /// The time when the report was received.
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
        /// The start time of the trip the event happened in; a trip start event answers its own
        /// start time.
        /// </summary>
        [ProtoMember(9)]
        public virtual DateTime TripStartTime { get; set; }

        public DrivingEvent()
        {
        }

        /// <summary>
        /// Copies every shared field from the source event; Location is copied into a new
        /// GpsReading so that clearing the copy does not change the source.
        /// </summary>
        public DrivingEvent(IDrivingEvent drivingEvent)
        {
            Vehicle = drivingEvent.Vehicle;
            Driver = drivingEvent.Driver;
            Ou = drivingEvent.Ou;
            Trip = drivingEvent.Trip;
            Location = CopyLocation(drivingEvent.Location);
            ReceivedTime = drivingEvent.ReceivedTime;
            EventTime = drivingEvent.EventTime;
            IsValid = drivingEvent.IsValid;
            TripStartTime = drivingEvent.TripStartTime;
        }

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
            get { return Trip == null || Trip.Device == null ? -1 : Trip.Device.Id; }
        }

        public virtual bool ContainsLocation(GpsReading location)
        {
            return Location != null && Location.Equals(location);
        }

        /// <summary>
        /// Returns a copy of this event (of the same type) with its location data cleared; the
        /// event itself keeps its location.
        /// </summary>
        public virtual IDrivingEvent GetClearLocationData()
        {
            var drivingEvent = (DrivingEvent)MemberwiseClone();
            drivingEvent.Location = CopyLocation(Location);
            drivingEvent.ClearLocation();
            return drivingEvent;
        }

        /// <summary>
        /// Latitude 90 marks the location as cleared, and the address is dropped.
        /// </summary>
        protected virtual void ClearLocation()
        {
            if (Location == null)
                return;

            Location.Latitude = 90d;
            Location.Address = null;
        }

        /// <summary>
        /// A new reading with the same values, so that clearing a copy does not change the source.
        /// </summary>
        protected static GpsReading CopyLocation(GpsReading location)
        {
            if (location == null)
                return null;

            return new GpsReading(location.SpeedKmh, location.Heading, location.Latitude, location.Longitude, location.Time)
            {
                Address = location.Address,
                DistanceMeters = location.DistanceMeters,
                CorrespondingGeoFences = location.CorrespondingGeoFences,
                PreviousCorrespondingGeoFences = location.PreviousCorrespondingGeoFences,
                MatchedLandmarkId = location.MatchedLandmarkId,
                MatchedLandmarkTagId = location.MatchedLandmarkTagId,
                MatchedLandmarkTagName = location.MatchedLandmarkTagName,
                MatchedLandmarkName = location.MatchedLandmarkName
            };
        }

        #region Object.Value comparers

        public bool Equals(DrivingEvent other)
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

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            return Equals(obj as DrivingEvent);
        }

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
                return result;
            }
        }

        public override string ToString()
        {
            return string.Format("Vehicle: [{0}], Driver: [{1}], Ou: [{2}], Trip: [{3}], Location: [{4}]" +
                                 ", ReceivedTime: {5}, EventTime: {6}, IsValidField: {7}, TripStartTime: {8}",
                                 Vehicle, Driver, Ou, Trip, Location, ReceivedTime, EventTime, IsValidField, TripStartTime);
        }

        #endregion
    }
}
