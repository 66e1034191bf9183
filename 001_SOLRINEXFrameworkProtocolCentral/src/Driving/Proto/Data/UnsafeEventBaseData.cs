using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// Base of the unsafe events: type, category, severity, time span and speeds on top of the
    /// driving event. Subclasses often answer the times and speeds from their readings instead
    /// (and some refuse to set them); the stored values below are then unused. So protobuf and XML
    /// carry the stored values (the wrappers and the *Field properties), never the virtual
    /// properties. Compares by value.
    /// </summary>
    [ProtoContract(38)]
    public class UnsafeEventBaseData : DrivingEvent, IUnsafeEventData
    {
        [ProtoMember(1)]
        [XmlAttribute]
        public long EventId { get; set; }

        [ProtoMember(2)]
        [XmlAttribute]
        public UnsafeEventType EventType { get; set; }

        [ProtoMember(3)]
        [XmlAttribute]
        public UnsafeEventCategory EventCategory { get; set; }

        [ProtoMember(4)]
        [XmlAttribute]
        public UnsafeEventSeverity Severity { get; set; }

        /// <summary>
        /// Stored start time of the event (backing of StartTime).
        /// </summary>
        [ProtoMember(5)]
        public ProtoDateTime StartTimeWrapper { get; set; }

        /// <summary>
        /// Stored end time of the event (backing of EndTime).
        /// </summary>
        [ProtoMember(6)]
        public ProtoDateTime EndTimeWrapper { get; set; }

        /// <summary>
        /// Backing field of StartSpeedKmh
        /// </summary>
        [ProtoMember(7)]
        [XmlAttribute]
        public double StartSpeedKmhField { get; set; }

        /// <summary>
        /// Backing field of EndSpeedKmh
        /// </summary>
        [ProtoMember(8)]
        [XmlAttribute]
        public double EndSpeedKmhField { get; set; }

        [ProtoMember(9)]
        public EventInternalsData EventInternals { get; set; }

        public UnsafeEventBaseData()
        {
        }

        public UnsafeEventBaseData(IDrivingEvent drivingEvent)
            : base(drivingEvent)
        {
        }

        /// <summary>
        /// Copies the unsafe event fields into this event's own storage, so subclasses whose time
        /// setters are not supported can still be copied.
        /// </summary>
        public UnsafeEventBaseData(IUnsafeEventData unsafeEvent)
            : base(unsafeEvent)
        {
            EventId = unsafeEvent.EventId;
            EventType = unsafeEvent.EventType;
            EventCategory = unsafeEvent.EventCategory;
            Severity = unsafeEvent.Severity;
            StartTimeWrapper = unsafeEvent.StartTime;
            EndTimeWrapper = unsafeEvent.EndTime;
            StartSpeedKmhField = unsafeEvent.StartSpeedKmh;
            EndSpeedKmhField = unsafeEvent.EndSpeedKmh;
            EventInternals = unsafeEvent.EventInternals;
        }

        [XmlIgnore]
        public virtual DateTime StartTime
        {
            get { return StartTimeWrapper; }
            set { StartTimeWrapper = value; }
        }

        [XmlIgnore]
        public virtual DateTime EndTime
        {
            get { return EndTimeWrapper; }
            set { EndTimeWrapper = value; }
        }

        [XmlIgnore]
        public virtual double StartSpeedKmh
        {
            get { return StartSpeedKmhField; }
            set { StartSpeedKmhField = value; }
        }

        [XmlIgnore]
        public virtual double EndSpeedKmh
        {
            get { return EndSpeedKmhField; }
            set { EndSpeedKmhField = value; }
        }

        public double StartSpeedMph
        {
            get { return Utils.ToMph(StartSpeedKmh); }
        }

        public double EndSpeedMph
        {
            get { return Utils.ToMph(EndSpeedKmh); }
        }

        /// <summary>
        /// The speed of the event, which is its start speed.
        /// </summary>
        [XmlIgnore]
        public virtual double SpeedKmh
        {
            get { return StartSpeedKmh; }
        }

        public double SpeedMph
        {
            get { return Utils.ToMph(SpeedKmh); }
        }

        /// <summary>
        /// From start to end; an end before the start gives a negative span.
        /// </summary>
        public virtual TimeSpan Duration
        {
            get { return EndTime.Subtract(StartTime); }
        }

        #region Object.Value comparers

        public bool Equals(UnsafeEventBaseData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) && other.EventType == EventType && other.EventCategory == EventCategory &&
                   other.Severity == Severity && other.StartTime.Equals(StartTime) && other.EndTime.Equals(EndTime) &&
                   other.StartSpeedKmh.Equals(StartSpeedKmh) && other.EndSpeedKmh.Equals(EndSpeedKmh) &&
                   Equals(other.EventInternals, EventInternals);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as UnsafeEventBaseData);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = base.GetHashCode();
                result = (result * 397) ^ EventType.GetHashCode();
                result = (result * 397) ^ EventCategory.GetHashCode();
                result = (result * 397) ^ Severity.GetHashCode();
                result = (result * 397) ^ StartTime.GetHashCode();
                result = (result * 397) ^ EndTime.GetHashCode();
                result = (result * 397) ^ StartSpeedKmh.GetHashCode();
                result = (result * 397) ^ EndSpeedKmh.GetHashCode();
                result = (result * 397) ^ (EventInternals != null ? EventInternals.GetHashCode() : 0);
                return result;
            }
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return string.Format("{0}, EventId: {1}, EventType: {2}, EventCategory: {3}, Severity: {4}, StartTime: {5}" +
                                 ", EndTime: {6}, StartSpeedKmh: {7}, EndSpeedKmh: {8}, EventInternals: [{9}]",
                                 base.ToString(), EventId, EventType, EventCategory, Severity, StartTime, EndTime,
                                 StartSpeedKmh, EndSpeedKmh, EventInternals);
        }

        #endregion
    }
}
