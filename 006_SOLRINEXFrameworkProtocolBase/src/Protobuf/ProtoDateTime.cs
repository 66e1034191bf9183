using System;

namespace SOLRINEX.Framework.Protocol.Base.Protobuf
{
    /// <summary>
    /// A DateTime for protobuf that keeps its Kind: the ticks and the kind. Converts both ways
    /// to DateTime; a null wrapper converts to DateTime.MinValue.
    /// </summary>
    [ProtoContract]
    public class ProtoDateTime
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

        public static implicit operator DateTime(ProtoDateTime value)
        {
            return value == null ? DateTime.MinValue : new DateTime(value.Ticks, value.Kind);
        }

        public static implicit operator ProtoDateTime(DateTime value)
        {
            return new ProtoDateTime(value);
        }

        /// <summary>
        /// Equal when ticks and kind are; ServiceTriggerData hashes its time through GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ProtoDateTime;
            return other != null && Ticks == other.Ticks && Kind == other.Kind;
        }

        public override int GetHashCode()
        {
            return (Ticks.GetHashCode() * 397) ^ (int) Kind;
        }
    }
}
