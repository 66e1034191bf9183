/*
 * Holds a headway event: minimum and average headway, average speed, two byte fields, an end GPS
 * reading, a source and a duration in whole seconds, on top of the inherited event data. The
 * inherited Location serves as the start reading, and the speed and time properties read through
 * the start and end readings. Clone builds a copy through the protected copy constructor, and
 * GetClearLocationData clears location details on that copy. Equality and hashing each combine the
 * base class's result with every stored field.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
	using System;
	using System.Diagnostics.Contracts;
	using System.Xml.Serialization;
	using Messages.Entities.Enums;

	using SOLRINEX.Framework.Protocol.Base.Protobuf;

	/// <summary>
	/// The stored fields carry ProtoMember numbers 1 to 8, while the computed properties below have
	/// no ProtoMember number, and those marked XmlIgnore are left out of XML serialization.
	/// </summary>
	[ProtoContract(45)]
    public class HeadwayData : UnsafeEventBaseData, IHeadwayData
    {
        [ProtoMember(1)]
        public double HeadwayMin { get; set; }
        [ProtoMember(2)]
        public double HeadwayAvg { get; set; }
        [ProtoMember(3)]
        public byte SpeedAvg { get; set; }
        [ProtoMember(4)]
        public byte MEDeviceNumber { get; set; }
        [ProtoMember(5)]
        public byte MELowVisibility { get; set; }
        [ProtoMember(6)]
        public GpsReading EndLocation { get; set; }
        [ProtoMember(7)]
        public UnsafeEventSource Source { get; set; }
        /// <summary>
        /// Kept in whole seconds and read through Duration, so a value of 90 reads back as a
        /// TimeSpan of 1 minute 30 seconds.
        /// </summary>
        [ProtoMember(8)]
        public int DurationInSeconds { get; set; }

        #region Interface Properties

        /// <summary>
        /// Alias for the inherited Location, so the start-based getters below follow whatever
        /// Location holds.
        /// </summary>
        [XmlIgnore]
        public GpsReading StartLocation
        {
            get { return Location; }
            set { Location = value; }
        }

        /// <summary>
        /// SpeedKmh and StartSpeedKmh both give the start reading's speed and do not check for
        /// null, so Location must be set first; the end getters likewise need EndLocation to be
        /// non-null.
        /// </summary>
        [XmlIgnore]
        public override double SpeedKmh
        {
            get { return StartLocation.SpeedKmh; }
        }

        [XmlIgnore]
        public override double StartSpeedKmh
        {
            get { return StartLocation.SpeedKmh; }
        }

        [XmlIgnore]
        public override double EndSpeedKmh
        {
            get { return EndLocation.SpeedKmh; }
        }

        public override TimeSpan Duration
        {
            get { return TimeSpan.FromSeconds(DurationInSeconds); }
        }

        [XmlIgnore]
        public override DateTime StartTime
        {
            get { return StartLocation.Time; }
            set { StartLocation.Time = value; }
        }

        [XmlIgnore]
        public override DateTime EndTime
        {
            get { return EndLocation.Time; }
            set { EndLocation.Time = value; }
        }

        #endregion

        public HeadwayData()
        {
        }

        public HeadwayData(IDrivingEvent drivingEvent)
            : base(drivingEvent)
        {
        }

        public HeadwayData(IUnsafeEventData unsafeEvent)
            : base(unsafeEvent)
        {
        }

        protected HeadwayData(IHeadwayData data)
            : base(data)
        {
            HeadwayMin = data.HeadwayMin;
            HeadwayAvg = data.HeadwayAvg;
            SpeedAvg = data.SpeedAvg;
            EndLocation = CopyLocation(data.EndLocation);
            Source = data.Source;
            DurationInSeconds = data.DurationInSeconds;
            MEDeviceNumber = data.MEDeviceNumber;
            MELowVisibility = data.MELowVisibility;
        }

        /// <summary>
        /// The clearing runs on the new instance returned by Clone, not on this one.
        /// </summary>
        public override IDrivingEvent GetClearLocationData()
        {
            var clone = Clone() as HeadwayData;
            if (clone == null) return null;

            clone.ClearLocation();
            return clone;
        }

        public IDrivingEvent Clone()
        {
            return new HeadwayData(this);
        }

        /// <summary>
        /// After the base clearing, each start or end reading that is present gets Latitude 90 and
        /// a null Address; a null reading is skipped.
        /// </summary>
        protected override void ClearLocation()
        {
            base.ClearLocation();
            if (StartLocation != null)
            {
                StartLocation.Latitude = 90;
                StartLocation.Address = null;
            }

            if (EndLocation != null)
            {
                EndLocation.Latitude = 90;
                EndLocation.Address = null;
            }
        }

        public override bool ContainsLocation(GpsReading location)
        {
            var isStartTheLocation = StartLocation != null && StartLocation.Equals(location);
            var isEndTheLocation = EndLocation != null && EndLocation.Equals(location);
            return isStartTheLocation || isEndTheLocation;
        }

        /// <summary>
        /// Duration is derived from DurationInSeconds, so comparing it matches equal second counts;
        /// the doubles use double.Equals, under which NaN equals NaN.
        /// </summary>
        public bool Equals(HeadwayData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) 
                && other.HeadwayMin.Equals(HeadwayMin) && other.HeadwayAvg.Equals(HeadwayAvg) && other.SpeedAvg == SpeedAvg &&
                   Equals(other.EndLocation, EndLocation) && Equals(other.Source, Source) && other.Duration == Duration && 
                   other.MEDeviceNumber == MEDeviceNumber && other.MELowVisibility == MELowVisibility;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as HeadwayData);
        }

        /// <summary>
        /// Folds each field into the base hash by multiplying the running value by 397 and XOR-ing
        /// the field's hash; a running value of 2 and SpeedAvg 10 give 794 XOR 10 = 784. A null
        /// EndLocation adds 0.
        /// </summary>
        public override int GetHashCode()
        {
            int result = base.GetHashCode();
            result = (result*397) ^ HeadwayMin.GetHashCode();
            result = (result*397) ^ HeadwayAvg.GetHashCode();
            result = (result*397) ^ SpeedAvg.GetHashCode();
            result = (result*397) ^ (EndLocation != null ? EndLocation.GetHashCode() : 0);
            result = (result * 397) ^ Source.GetHashCode();
            result = (result * 397) ^ DurationInSeconds;
            result = (result * 397) ^ MEDeviceNumber.GetHashCode();
            result = (result * 397) ^ MELowVisibility.GetHashCode();
            return result;
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return String.Format("{0}, HeadwayMin: {1}, HeadwayAvg: {2}, SpeedAvg: {3}, EndLocation: {4}, Source: {5}, Duration: {6}, DeviceNumber: {7}, LowVisibility: {8}",
                base.ToString(), HeadwayMin, HeadwayAvg, SpeedAvg, EndLocation, Source, Duration, MEDeviceNumber, MELowVisibility);
        }
    }
}
