/*
 * A name/value pair attached to an add-on, serialized by protobuf and compared by value; the
 * constants are fixed parameter names that callers can pass as Name. Equality needs both Name and
 * Value to match, with null matching only null.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    [ProtoContract]
    public class Param
    {
        [ProtoMember(1)]
        public string Name { get; set; }
        [ProtoMember(2)]
        public string Value { get; set; }

        public const string PostedSpeed_HWYThreshold = "Highway threshold";
        public const string PostedSpeed_LocalThreshold = "Local threshold";
        public const string DriverAutoAssociation_TimeoutInMinutes = "Timeout";
        public const string PostedSpeedInVehicle_Threshold = "Threshold Value";
        public const string PostedSpeedInVehicle_ThresholdType = "Threshold Type";


        public Param() { }

        public Param(string paramName, string paramValue)
        {
            Name = paramName;
            Value = paramValue;
        }

        public bool Equals(Param other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(other.Name, Name) && Equals(other.Value, Value);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(Param)) return false;
            return Equals((Param)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Name is scaled by 397 before Value is XOR-ed in, so swapping the two strings
                // gives a different hash; with both null the hash is 0.
                return ((Name != null ? Name.GetHashCode() : 0) * 397) ^ (Value != null ? Value.GetHashCode() : 0);
            }
        }
    }
}
