/*
 * Two protobuf contracts for driving events. LocationAlertData is an AlertData that carries
 * landmark alert details as plain strings, plus the creating user's id. VideoRecordButtonEventData
 * is an unsafe event with three GPS readings: the start reading, stored as the inherited Location,
 * plus a max-speed reading and an end reading. From these it derives the start, end and max speeds
 * and the start and end times. Clone runs through a copy constructor, and GetClearLocationData
 * clears the coordinates of all three readings on that clone.
 */
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    [ProtoContract(53)]
    public class LocationAlertData : AlertData
    {
        /// <summary>
        /// The action type is kept as text rather than as the LandmarkActionType enum, so any
        /// string can be carried.
        /// </summary>
        [ProtoMember(1)]
        public string LandmarkActionType { get; set; }

        [ProtoMember(2)]
        public string LandmarkName { get; set; }

        [ProtoMember(3)]
        public string DurationGreaterThen { get; set; }

        [ProtoMember(4)]
        public string LandmarkGroup { get; set; }

        [ProtoMember(5)]
        public int CreatedBy { get; set; }
    }
    
    [ProtoContract(55)]
    public class VideoRecordButtonEventData : UnsafeEventBaseData, IVideoRecordButtonEventData
    {
        [ProtoMember(1)]
        public UnsafeEventSource Source { get; set; }

        [ProtoMember(2)]
        public GpsReading MaxLocation { get; set; }

        [ProtoMember(3)]
        public GpsReading EndLocation { get; set; }

        [ProtoMember(4)]
        public string CorrelationId { get; set; }

        [ProtoMember(5)]
        public DriverKeyType DriverKeyType { get; set; }

        [ProtoMember(6)]
        public string DriverKey { get; set; }

        public VideoRecordButtonEventData()
        {
        }

        public VideoRecordButtonEventData(IDrivingEvent drivingEvent) : base(drivingEvent)
        {
        }

        public VideoRecordButtonEventData(IUnsafeEventData unsafeEvent) : base(unsafeEvent)
        {
        }

        /// <summary>
        /// Copy constructor used by Clone; the base copies Location, the start reading.
        /// </summary>
        protected VideoRecordButtonEventData(VideoRecordButtonEventData videoRecordButtonEventData)
            : base(videoRecordButtonEventData)
        {
            Source = videoRecordButtonEventData.Source;
            CorrelationId = videoRecordButtonEventData.CorrelationId;
            DriverKeyType = videoRecordButtonEventData.DriverKeyType;
            DriverKey = videoRecordButtonEventData.DriverKey;
            // The max and end readings go through CopyLocation rather than plain assignment.
            MaxLocation = CopyLocation(videoRecordButtonEventData.MaxLocation);
            EndLocation = CopyLocation(videoRecordButtonEventData.EndLocation);
        }

        /// <summary>
        /// A helper property, returns the Location data.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GpsReading StartLocation
        {
            get { return Location; }
            // Assigning a start reading also makes it the max reading and the end reading. All
            // three properties then point to the same GpsReading, so a later change through
            // MaxSpeedKmh or EndTime also alters the start reading.
            set { EndLocation = MaxLocation = Location = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public override double StartSpeedKmh
        {
            // Needs a start reading: unlike StartTime there is no null check, so reading this with
            // no Location throws.
            get { return StartLocation.SpeedKmh; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public override double EndSpeedKmh
        {
            get { return EndLocation.SpeedKmh; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double MaxSpeedMph
        {
            get
            {
                // -1 marks a missing max reading and is returned unconverted. For example, no
                // MaxLocation gives -1, while a real speed in km/h is converted by Utils.ToMph.
                if (MaxSpeedKmh != -1d)
                {
                    return Utils.ToMph(MaxSpeedKmh);
                }
                return -1d;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double MaxSpeedKmh
        {
            get { return MaxLocation == null ? -1d : MaxLocation.SpeedKmh; }
            // Setting is ignored when there is no max reading, so the value is not stored
            // anywhere.
            set { if (MaxLocation != null) MaxLocation.SpeedKmh = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public override System.DateTime StartTime
        {
            // DateTime.MinValue stands for a missing start reading, and setting a time with no
            // start reading does nothing.
            get { return StartLocation == null ? System.DateTime.MinValue : StartLocation.Time; }
            set { if (StartLocation != null) StartLocation.Time = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public override System.DateTime EndTime
        {
            get { return EndLocation == null ? System.DateTime.MinValue : EndLocation.Time; }
            set { if (EndLocation != null) EndLocation.Time = value; }
        }

        /// <summary>
        /// Matches if the reading equals any of the start, max or end readings; missing readings
        /// simply do not match.
        /// </summary>
        public override bool ContainsLocation(GpsReading location)
        {
            bool containsStartLocation = StartLocation != null && StartLocation.Equals(location);
            bool containsMaxLocation = MaxLocation != null && MaxLocation.Equals(location);
            bool containsEndLocation = EndLocation != null && EndLocation.Equals(location);

            return containsStartLocation || containsMaxLocation || containsEndLocation;
        }

        /// <summary>
        /// Works on the result of Clone, so the clearing is applied to the copy's properties rather
        /// than to this instance's.
        /// </summary>
        public override IDrivingEvent GetClearLocationData()
        {
            var unsafeEvent = Clone() as VideoRecordButtonEventData;
            if (unsafeEvent != null)
            {
                unsafeEvent.ClearLocation();
                return unsafeEvent;
            }
            return null;
        }

        public IDrivingEvent Clone()
        {
            return new VideoRecordButtonEventData(this);
        }

        /// <summary>
        /// Sets latitude to 90 and drops the address on each reading present. When the three
        /// readings are one shared instance, that instance is simply cleared more than once.
        /// </summary>
        protected override void ClearLocation()
        {
            base.ClearLocation();

            if (StartLocation != null)
            {
                StartLocation.Latitude = 90d;
                StartLocation.Address = null;
            }

            if (MaxLocation != null)
            {
                MaxLocation.Latitude = 90d;
                MaxLocation.Address = null;
            }

            if (EndLocation != null)
            {
                EndLocation.Latitude = 90d;
                EndLocation.Address = null;
            }
        }

        #region Object.Value Comparers

        public bool Equals(VideoRecordButtonEventData other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Compares the base fields, Source, and the max and end readings. CorrelationId,
            // DriverKey and DriverKeyType take no part, so events that differ only in those
            // compare equal.
            return base.Equals(other) &&
                   Equals(other.Source, Source) &&
                   Equals(other.MaxLocation, MaxLocation) && Equals(other.EndLocation, EndLocation);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            return Equals(obj as VideoRecordButtonEventData);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = base.GetHashCode();
                result = (result * 397) ^ Source.GetHashCode();
                result = (result * 397) ^ (MaxLocation != null ? MaxLocation.GetHashCode() : 0);
                result = (result * 397) ^ (EndLocation != null ? EndLocation.GetHashCode() : 0);
                return result; 
            }
        }

        public override string ToString()
        {
            return string.Format("{0}, Source: {1}, EndLocation: {2}, MaxLocation: {3}", base.ToString(), Source, EndLocation, MaxLocation);
        }

        /// <summary>
        /// Returns the faster of two readings, or null if either is missing; on equal speeds gps2
        /// is returned.
        /// </summary>
        private GpsReading Max(GpsReading gps1, GpsReading gps2)
        {
            if (gps1 == null || gps2 == null)
                return null;
            return gps1.SpeedKmh > gps2.SpeedKmh ? gps1 : gps2;
        }

        #endregion
    }
}
