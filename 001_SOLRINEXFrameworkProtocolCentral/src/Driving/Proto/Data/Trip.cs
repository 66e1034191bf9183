using System.Diagnostics.Contracts;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// The trip an event or alert happened in, with the device that reported it. Device.Id is the
    /// routing key of the central payloads. Compares by value.
    /// </summary>
    [ProtoContract]
    public class Trip
    {
        [ProtoMember(1)]
        public Device Device { get; set; }

        public bool Equals(Trip other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(other.Device, Device);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(Trip)) return false;
            return Equals((Trip)obj);
        }

        public override int GetHashCode()
        {
            return Device != null ? Device.GetHashCode() : 0;
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return string.Format("Device: [{0}]", Device);
        }
    }
}
