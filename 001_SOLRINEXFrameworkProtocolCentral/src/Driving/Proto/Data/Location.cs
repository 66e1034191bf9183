using System.Diagnostics.Contracts;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// A geographic position in decimal degrees: the position of an Address, and what the
    /// geocoding service decodes into an address. Compares by value.
    /// </summary>
    [ProtoContract]
    public class Location
    {
        [ProtoMember(1)]
        public double Latitude { get; set; }

        [ProtoMember(2)]
        public double Longitude { get; set; }

        public bool Equals(Location other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.Latitude.Equals(Latitude) && other.Longitude.Equals(Longitude);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(Location)) return false;
            return Equals((Location)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (Latitude.GetHashCode() * 397) ^ Longitude.GetHashCode();
            }
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return string.Format("{0}, {1}", Latitude, Longitude);
        }
    }
}
