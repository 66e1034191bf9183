/*
 * Hours-of-service violation event: a DrivingEvent whose common fields come from the base,
 * extended with the violation state and the violation type, both sent as protobuf members and as
 * XML attributes. The copy constructor feeds Clone, and Equals and GetHashCode extend the base
 * comparison and hash with the two enum values.
 */
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// Hours of service violation event class, a value object. 
    /// Compares by value.
    /// </summary>
    [ProtoContract(51)]
    public class HoursOfServiceData : DrivingEvent, IHoursOfServiceData
    {
        /// <summary>
        /// hos violation state enum value (At Risk | Violating)
        /// </summary>
        [ProtoMember(1)]
        [XmlAttribute]
        public HosViolationState ViolationState { get; set; }

        /// <summary>
        /// hos violation type
        /// </summary>
        [ProtoMember(2)]
        [XmlAttribute]
        public HosViolationType ViolationType { get; set; }

        public HoursOfServiceData()
        {
        }

        /// <summary>
        /// Takes the common fields from the given event through the base constructor.
        /// ViolationState and ViolationType stay 0, which matches no declared member of either
        /// enum, since both start at 1.
        /// </summary>
        public HoursOfServiceData(IDrivingEvent drivingEvent) : base(drivingEvent)
        {
        }

        /// <summary>
        /// Copy constructor behind Clone: the base copies the shared fields, then both enum values
        /// are carried over.
        /// </summary>
        public HoursOfServiceData(HoursOfServiceData data) : base(data)
        {
            ViolationState = data.ViolationState;
            ViolationType = data.ViolationType;
        }

        public IDrivingEvent Clone()
        {
            return new HoursOfServiceData(this);
        }

        public bool Equals(HoursOfServiceData other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return base.Equals(other)
                   && other.ViolationType == ViolationType
                   && other.ViolationState == ViolationState;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;

            // An object of another type becomes null through the as cast, and the typed overload
            // then returns false.
            return Equals(obj as HoursOfServiceData);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the base hash and folds in type, then state, with the 397
                // multiply-XOR step, unchecked so that overflow wraps.
                int result = base.GetHashCode();
                result = (result * 397) ^ ViolationType.GetHashCode();
                result = (result * 397) ^ ViolationState.GetHashCode();
                return result;
            }
        }

        public override string ToString()
        {
            return string.Format("{0}, HosViolationState: {1}, HosViolationType: {2}",
                                 base.ToString(), ViolationState, ViolationType);
        }
    }
}
