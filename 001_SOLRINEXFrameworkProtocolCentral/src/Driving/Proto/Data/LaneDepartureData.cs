/*
 * Holds a lane departure event as a single point in time: a direction, a speed byte, two further
 * byte fields and a source, added to the inherited event data. Speed and both times read from the
 * inherited Location, the protected copy constructor backs Clone, and equality, hashing and
 * ToString cover all five fields on top of the base class's result.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
	using System;
	using System.Diagnostics.Contracts;
	using System.Xml.Serialization;

	using SOLRINEX.Framework.Protocol.Base.Protobuf;
	using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

	[ProtoContract(47)]
    public class LaneDepartureData : UnsafeEventBaseData, ILaneDepartureData
    {
        [ProtoMember(1)]
        public LaneDirection Direction { get; set; }
        [ProtoMember(2)]
        public byte MESpeedKmh { get; set; }
        [ProtoMember(3)]
        public byte MEDeviceNumber { get; set; }
        [ProtoMember(4)]
        public byte MELowVisibility { get; set; }
        [ProtoMember(5)]
        public UnsafeEventSource Source { get; set; }

        #region Interface Properties
        /// <summary>
        /// SpeedKmh, StartTime and EndTime all read the inherited Location without a null check, so
        /// start and end are the same instant and Location must be set before any of them is read.
        /// </summary>
        [XmlIgnore]
        public override double SpeedKmh
        {
            get { return Location.SpeedKmh; }
        }

        [XmlIgnore]
        public override DateTime StartTime
        {
            get { return Location.Time; }
            set { throw new NotImplementedException(); }
        }

        [XmlIgnore]
        public override DateTime EndTime
        {
            get { return Location.Time; }
            set { throw new NotImplementedException(); }
        }
	    #endregion

		public LaneDepartureData()
        {
        }

        public LaneDepartureData(IDrivingEvent drivingEvent)
            : base(drivingEvent)
        {
        }

        public LaneDepartureData(IUnsafeEventData unsafeEvent)
		    : base(unsafeEvent)
		{
		}

		/// <summary>
		/// The base constructor copies the shared event data first, then the five stored fields are
		/// taken from any ILaneDepartureData; Clone passes this instance.
		/// </summary>
		protected LaneDepartureData(ILaneDepartureData data)
            : base(data)
        {
            Direction = data.Direction;
            MESpeedKmh = data.MESpeedKmh;
            MEDeviceNumber = data.MEDeviceNumber;
            MELowVisibility = data.MELowVisibility;
            Source = data.Source;
        }

        public IDrivingEvent Clone()
        {
            return new LaneDepartureData(this);
        }

        /// <summary>
        /// Direction and Source go through the static object.Equals, which falls back to their own
        /// Equals, while the byte fields compare with ==; the base class's Equals must agree first.
        /// </summary>
        public bool Equals(LaneDepartureData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) && Equals(other.Direction, Direction) && other.MESpeedKmh == MESpeedKmh && Equals(other.Source, Source) 
                        && other.MEDeviceNumber == MEDeviceNumber && other.MELowVisibility == MELowVisibility;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as LaneDepartureData);
        }

        /// <summary>
        /// Uses the same multiply-by-397-and-XOR folding as the other event types, starting from
        /// the base hash; a byte's hash is its own value, so MESpeedKmh 60 is XOR-ed in as exactly
        /// 60.
        /// </summary>
        public override int GetHashCode()
        {
            int result = base.GetHashCode();
            result = (result*397) ^ Direction.GetHashCode();
            result = (result*397) ^ MESpeedKmh.GetHashCode();
            result = (result * 397) ^ Source.GetHashCode();
            result = (result * 397) ^ MEDeviceNumber.GetHashCode();
            result = (result * 397) ^ MELowVisibility.GetHashCode();
            return result;
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return String.Format("{0}, Direction: {1}, MESpeedKmh: {2}, Source: {3}, DeviceNumber: {4}, LowVisibility: {5}",
                base.ToString(), Direction, MESpeedKmh, Source, MEDeviceNumber, MELowVisibility);
        }
    }
}
