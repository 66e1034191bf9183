/*
 * Holds a pedestrian collision event as a single point in time: a speed byte, two further byte
 * fields and a source, added to the inherited event data. SpeedKmh and both times read the
 * inherited Location, and the protected copy constructor copies the four fields from any
 * IPedestrianCollisionData. Equality, hashing and ToString each combine the base class's result
 * with these four fields.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
	using System;
	using System.Diagnostics.Contracts;
	using System.Xml.Serialization;

	using SOLRINEX.Framework.Protocol.Base.Protobuf;

	[ProtoContract(49)]
    public class PedestrianCollisionData : UnsafeEventBaseData, IPedestrianCollisionData
    {
        [ProtoMember(1)]
        public byte MESpeedKmh { get;  set; }
        [ProtoMember(2)]
        public byte MEDeviceNumber { get;  set; }
        [ProtoMember(3)]
        public byte MELowVisibility { get; set; }
        [ProtoMember(4)]
        public UnsafeEventSource Source { get; set; }

        #region Interface Properties
        /// <summary>
        /// SpeedKmh, StartTime and EndTime all read Location without a null check, so Location must
        /// be set first, and the start and end times are the same value.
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

		public PedestrianCollisionData()
        {
        }

        public PedestrianCollisionData(IDrivingEvent drivingEvent) 
            : base(drivingEvent)
        {
        }

        public PedestrianCollisionData(IUnsafeEventData unsafeEvent)
            : base(unsafeEvent)
		{
		}

		/// <summary>
		/// The base constructor copies the shared event data first, then the four type-specific
		/// fields are assigned directly.
		/// </summary>
		protected PedestrianCollisionData(IPedestrianCollisionData data)
            : base(data)
        {
            MESpeedKmh = data.MESpeedKmh;
            Source = data.Source;
            MEDeviceNumber = data.MEDeviceNumber;
            MELowVisibility = data.MELowVisibility;
        }

        /// <summary>
        /// Source goes through the static object.Equals, the byte fields compare with ==, and the
        /// base class's Equals must agree before any of them is checked.
        /// </summary>
        public bool Equals(PedestrianCollisionData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) && other.MESpeedKmh == MESpeedKmh && Equals(other.Source, Source) && other.MEDeviceNumber == MEDeviceNumber && other.MELowVisibility == MELowVisibility;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as PedestrianCollisionData);
        }

        /// <summary>
        /// Multiplies the running hash by 397 and XORs in each field; a base hash of 1 and
        /// MESpeedKmh 3 give 397 XOR 3 = 398 after the first step.
        /// </summary>
        public override int GetHashCode()
        {
            int result = base.GetHashCode();
            result = (result*397) ^ MESpeedKmh.GetHashCode();
            result = (result * 397) ^ Source.GetHashCode();
            result = (result * 397) ^ MEDeviceNumber.GetHashCode();
            result = (result * 397) ^ MELowVisibility.GetHashCode();
            return result;
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return String.Format("{0}, MESpeedKmh: {1}, Source: {2}, DeviceNumber: {3}, LowVisibility: {4}",
                base.ToString(), MESpeedKmh, Source, MEDeviceNumber, MELowVisibility);
        }
    }
}
