using System.Diagnostics.Contracts;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// Unit internals reported with a trip start, the counterpart of TripEndInternalsData.
    /// Compares by value and needs the exact type.
    /// </summary>
    [ProtoContract]
    public class TripStartInternalsData
    {
        [ProtoMember(1)]
        public int Code { get; set; }

        [ProtoMember(2)]
        public int Strength { get; set; }

        public bool Equals(TripStartInternalsData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.Code == Code && other.Strength == Strength;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(TripStartInternalsData)) return false;
            return Equals((TripStartInternalsData)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (Code * 397) ^ Strength;
            }
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return string.Format("Code: {0}, Strength: {1}", Code, Strength);
        }
    }
}
