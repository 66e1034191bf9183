/*
 * Describes one add-on as a protobuf message with an id, name, provider and optional parameter
 * list, and gives it value equality so two add-ons match only when all four fields match. Equality
 * and hashing both walk Params in order, so the same parameters in a different order make two
 * add-ons unequal.
 */
using System;
using System.Linq;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    [ProtoContract]
    public class Addon
    {
        [ProtoMember(1)]
        public int Id { get; set; }
        [ProtoMember(2)]
        public string Name { get; set; }
        [ProtoMember(3)]
        public string Provider { get; set; }
        [ProtoMember(4)]
        public Param[] Params { get; set; }

        public Addon() { }

        public Addon(int id, string name, string provider)
	    {
            Id = id;
            Name = name;
            Provider = provider;
	    }

        /// <summary>
        /// Params match when both are null or both hold equal elements in the same order;
        /// SequenceEqual compares elements with Param's Equals, so a null array never equals an
        /// empty one.
        /// </summary>
        public bool Equals(Addon other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.Id == Id && Equals(other.Name, Name) && Equals(other.Provider, Provider) &&
                   ( ((Params == null && other.Params == null) || (Params != null && other.Params != null && (Params.SequenceEqual(other.Params)))));
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type check, so an instance of a derived type never equals an Addon.
            if (obj.GetType() != typeof(Addon)) return false;
            return Equals((Addon)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = Id;
                result = (result * 397) ^ (Name != null ? Name.GetHashCode() : 0);
                result = (result * 397) ^ (Provider != null ? Provider.GetHashCode() : 0);
                // Params are hashed element by element, as Equals compares them.
                if (Params != null)
                    foreach (Param param in Params)
                        result = (result * 397) ^ (param != null ? param.GetHashCode() : 0);
                return result;
            }
        }
    }
}
