using System;

namespace SOLRINEX.Framework.Protocol.Base.Protobuf
{
    /// <summary>
    /// A DateTime for protobuf that keeps its Kind: the ticks and the kind. Converts both ways
    /// to DateTime; a null wrapper converts to DateTime.MinValue.
    /// </summary>
    [ProtoContract]
    public class ProtoDateTime : IEquatable<ProtoDateTime>
    {
        public ProtoDateTime()
        {
        }

        public ProtoDateTime(DateTime dtValue)
        {
            Ticks = dtValue.Ticks;
            Kind = dtValue.Kind;
        }

        [ProtoMember(1)]
        public long Ticks { get; set; }

        [ProtoMember(2)]
        public DateTimeKind Kind { get; set; }

        public DateTime Value
        {
            get { return new DateTime(Ticks, Kind); }
        }

        public static implicit operator DateTime(ProtoDateTime value)
        {
            return value == null ? DateTime.MinValue : value.Value;
        }

        public static implicit operator ProtoDateTime(DateTime value)
        {
            return new ProtoDateTime(value);
        }

        public bool Equals(ProtoDateTime other)
        {
            if (ReferenceEquals(null, other)) return false;
            return Ticks == other.Ticks && Kind == other.Kind;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ProtoDateTime);
        }

        public override int GetHashCode()
        {
            return (Ticks.GetHashCode() * 397) ^ (int) Kind;
        }

        public override string ToString()
        {
            return Value.ToString("o");
        }
    }
}
