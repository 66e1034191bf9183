using System.Diagnostics.Contracts;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// The organizational unit (ou) an event or alert belongs to. Compares by value.
    /// </summary>
    [ProtoContract]
    public class OrganizationalUnit
    {
        [ProtoMember(1)]
        public int Id { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        public bool Equals(OrganizationalUnit other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.Id == Id && Equals(other.Name, Name);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(OrganizationalUnit)) return false;
            return Equals((OrganizationalUnit)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (Id * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            }
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return string.Format("Id: {0}, Name: {1}", Id, Name);
        }
    }
}
