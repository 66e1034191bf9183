/*
 * Defines two event records and a wrapper. MILData adds an integer id, a name and a description to
 * a plain DrivingEvent; NoSeatbeltData adds a source plus end and maximum-speed GPS readings to
 * the unsafe-event base, treating the inherited Location as the start reading. Both build clones
 * through their copy constructors and clear location details on the clone in GetClearLocationData.
 * LocationsWrapper carries an array of readings under a single ProtoMember.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    using System;
	using System.Diagnostics.Contracts;
	using System.Xml.Serialization;

	using Base.Protobuf;

	[ProtoContract(43)]
    public class MILData : DrivingEvent, IMILData
    {
        [ProtoMember(1)]
        public int Id { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public string Description { get; set; }

        public MILData()
        {
        }

        public MILData(IDrivingEvent data) 
            : base(data)
        {
        }

        public MILData(IUnsafeEventData data)
            : base(data)
        {
        }

	    /// <summary>
	    /// Copies the three MIL fields after the base constructor copies the shared event data; the
	    /// strings are shared by reference, and strings cannot be changed in place.
	    /// </summary>
	    public MILData(IMILData data)
			: base(data)
		{
			Id = data.Id;
			Name = data.Name;
			Description = data.Description;
		}

		/// <summary>
		/// Calls the inherited ClearLocation on the copy returned by Clone, since MILData does not
		/// override it.
		/// </summary>
		public override IDrivingEvent GetClearLocationData()
		{
            var clone = Clone() as MILData;
            if (clone == null) return null;

            clone.ClearLocation();
            return clone;
		}

        public IDrivingEvent Clone()
        {
            return new MILData(this);
        }

	    public bool Equals(MILData other)
	    {
		    if (ReferenceEquals(null, other)) return false;
		    if (ReferenceEquals(this, other)) return true;
		    // Name and Description go through the static object.Equals, so two null strings match
		    // and two non-null strings compare by ordinal content.
		    return base.Equals(other) && other.Id == Id && Equals(other.Name, Name) && Equals(other.Description, Description);
	    }

	    public override bool Equals(object obj)
	    {
		    if (ReferenceEquals(null, obj)) return false;
		    if (ReferenceEquals(this, obj)) return true;
		    return Equals(obj as MILData);
	    }

	    public override int GetHashCode()
	    {
		    // A null Name or Description hashes as 0, in step with Equals treating two nulls as
		    // equal.
		    int result = base.GetHashCode();
		    result = (result*397) ^ Id.GetHashCode();
		    result = (result*397) ^ (Name != null ? Name.GetHashCode() : 0);
		    result = (result*397) ^ (Description != null ? Description.GetHashCode() : 0);
		    return result;
	    }
    }

    [ProtoContract(41)]
    public class NoSeatbeltData : UnsafeEventBaseData, INoSeatbeltData
    {
        [ProtoMember(1)]
        public UnsafeEventSource Source { get; set; }

        /// <summary>
        /// The reading with the highest speed in the event; when it is null, MaxSpeedKmh reports
        /// -1.
        /// </summary>
        [ProtoMember(2)]
        public GpsReading MaxLocation { get; set; }

        [ProtoMember(3)]
		public GpsReading EndLocation { get; set; }

		public NoSeatbeltData()
        {
        }

        public NoSeatbeltData(IDrivingEvent drivingEvent)
            : base(drivingEvent)
        {
        }

        public NoSeatbeltData(IUnsafeEventData unsafeEvent)
		    : base(unsafeEvent)
		{
		}

		/// <summary>
		/// When the source has no MaxLocation, the copy takes the faster of start and end: a start
		/// at 50 km/h and an end at 80 km/h give a copy of the end reading. If either of those is
		/// null, Max yields null and the copy has no maximum, so a clone can hold a MaxLocation its
		/// source lacked.
		/// </summary>
		protected NoSeatbeltData(NoSeatbeltData noSeatbeltData)
            : base(noSeatbeltData)
        {
            Source = noSeatbeltData.Source;
            MaxLocation = CopyLocation(noSeatbeltData.MaxLocation ?? Max(noSeatbeltData.Location, noSeatbeltData.EndLocation));
            EndLocation = CopyLocation(noSeatbeltData.EndLocation);
        }

        #region Interface Properties
        [XmlIgnore]
        public GpsReading StartLocation
        {
            get { return Location; }
            set { Location = value; }
        }

        /// <summary>
        /// The start and end speed getters dereference without a null check, unlike the time
        /// properties below, so both readings must be present before these are read.
        /// </summary>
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

        /// <summary>
        /// -1 passes straight through as the no-maximum marker instead of being converted by
        /// Utils.ToMph.
        /// </summary>
        [XmlAttribute]
        public double MaxSpeedMph
        {
            get { return MaxSpeedKmh == -1 ? -1 : Utils.ToMph(MaxSpeedKmh); }
        }

        /// <summary>
        /// Returns -1 when MaxLocation is null; setting the value then does nothing.
        /// </summary>
        [XmlAttribute]
        public double MaxSpeedKmh
        {
            get { return MaxLocation != null ? MaxLocation.SpeedKmh : -1; }
            set { if (MaxLocation != null) MaxLocation.SpeedKmh = value; }
        }

        /// <summary>
        /// For both StartTime and EndTime, a missing reading reads as DateTime.MinValue and ignores
        /// writes.
        /// </summary>
        [XmlAttribute]
        public override DateTime StartTime
        {
            get { return StartLocation != null ? StartLocation.Time : DateTime.MinValue; }
            set { if (StartLocation != null) StartLocation.Time = value; }
        }

        [XmlAttribute]
        public override DateTime EndTime
        {
            get { return EndLocation != null ? EndLocation.Time : DateTime.MinValue; }
            set { if (EndLocation != null) EndLocation.Time = value; }
        }
	    #endregion

		/// <summary>
		/// Checks the start, maximum and end readings; a null reading never matches.
		/// </summary>
		public override bool ContainsLocation(GpsReading location)
		{
			var isStartTheLocation = StartLocation != null && StartLocation.Equals(location);
			var isMaxTheLocation = MaxLocation != null && MaxLocation.Equals(location);
			var isEndTheLocation = EndLocation != null && EndLocation.Equals(location);
			return isStartTheLocation || isMaxTheLocation || isEndTheLocation;
		}

		public override IDrivingEvent GetClearLocationData()
		{
			var clone = Clone() as NoSeatbeltData;
            if (clone == null) return null;

            clone.ClearLocation();
		    return clone;
		}

        public IDrivingEvent Clone()
        {
            return new NoSeatbeltData(this);
        }

        /// <summary>
        /// After the base clearing, sets Latitude to 90 and clears Address on each of the three
        /// readings that is present.
        /// </summary>
        protected override void ClearLocation()
        {
            base.ClearLocation();
            if (StartLocation != null)
            {
                StartLocation.Latitude = 90;
                StartLocation.Address = null;
            }

            if (MaxLocation != null)
            {
                MaxLocation.Latitude = 90;
                MaxLocation.Address = null;
            }

            if (EndLocation != null)
            {
                EndLocation.Latitude = 90;
                EndLocation.Address = null;
            }
        }

        public bool Equals(NoSeatbeltData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) && Equals(other.Source, Source) && Equals(other.MaxLocation, MaxLocation) && Equals(other.EndLocation, EndLocation);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as NoSeatbeltData);
        }

        public override int GetHashCode()
        {
            int result = base.GetHashCode();
            result = (result * 397) ^ Source.GetHashCode();
            result = (result * 397) ^ (MaxLocation != null ? MaxLocation.GetHashCode() : 0);
            result = (result * 397) ^ (EndLocation != null ? EndLocation.GetHashCode() : 0);
            return result;
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return String.Format("{0}, Source: {1}, EndLocation: {2}, MaxLocation: {3}",
                base.ToString(), Source, EndLocation, MaxLocation);
        }

        /// <summary>
        /// Returns null when either reading is missing; on equal speeds the second argument wins,
        /// so the constructor picks the end reading.
        /// </summary>
        private GpsReading Max(GpsReading gps1, GpsReading gps2)
        {
            if (gps1 == null || gps2 == null) return null;

            return gps1.SpeedKmh > gps2.SpeedKmh ? gps1 : gps2;
        }
	}

	[ProtoContract]
	public class LocationsWrapper
	{
		[ProtoMember(1)]
		public GpsReading[] Locations { get; set; }
	}
}
