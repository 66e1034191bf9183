/*
 * Holds a pedestrian-collision event as three byte values on top of the inherited unit session
 * data, with the class and each value marked with the ProtoContract and ProtoMember tags. The copy
 * constructor takes the base part and the three values from any IMEPedestrianCollisionData.
 * Equality and hashing both join the base result with the same three values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
    [SuppressMessage("Microsoft.Contracts", "")]
    [ProtoContract(20)]
    public class MEPedestrianCollisionData : UnitSessionData, IMEPedestrianCollisionData
    {
        #region Constructors

        public MEPedestrianCollisionData()
        {
        }

        /// <summary>
        /// data must not be null, because its properties are read directly after the base copy.
        /// </summary>
        public MEPedestrianCollisionData(
            IMEPedestrianCollisionData data)
            : base(data)
        {
            MESpeedKmh = data.MESpeedKmh;
            MEDeviceNumber = data.MEDeviceNumber;
            MELowVisibility = data.MELowVisibility;
        } 

        #endregion

        [ProtoMember(1)]
        public byte MESpeedKmh { get; set; }

        [ProtoMember(2)]
        public byte MEDeviceNumber { get; set; }

        [ProtoMember(3)]
        public byte MELowVisibility { get; set; }

        #region Overrides of Object

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Device number comes before speed here, the reverse of the property order.
            var resultString =
                string.Format(
                    "{0}, DeviceNum: {1}, SpeedKmh: {2}, LowVisibility {3}",
                    base.ToString(),
                    MEDeviceNumber,
                    MESpeedKmh,
                    MELowVisibility);
            return resultString;
        }

        public bool Equals(IMEPedestrianCollisionData other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Base equality must hold as well as all three bytes matching.
            return base.Equals(other) && other.MESpeedKmh == MESpeedKmh && other.MEDeviceNumber == MEDeviceNumber && other.MELowVisibility == MELowVisibility;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // An IMEPedestrianCollisionData of another class becomes null in this cast and
            // compares unequal.
            return Equals(obj as MEPedestrianCollisionData);
        }

        public override int GetHashCode()
        {
            // Example: base 0, speed 5, device 1, visibility 0 gives 5, then 1985^1=1984, then
            // 787648.
            int result = base.GetHashCode();
            unchecked
            {
                result = (result * 397) ^ MESpeedKmh.GetHashCode();
                result = (result * 397) ^ MEDeviceNumber.GetHashCode();
                result = (result * 397) ^ MELowVisibility.GetHashCode();
            }
            return result;
        } 

        #endregion
    }
}
