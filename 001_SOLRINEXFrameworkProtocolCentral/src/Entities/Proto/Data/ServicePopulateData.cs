/*
 * Protobuf payload that pairs a TriggerSource with a subscription id and implements
 * IServicePopulateData. It needs no routing, so RoutingKey is always zero. Value equality and
 * hashing cover both fields, and ToString renders them as readable text.
 */
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Proto.Data
{
    [ProtoContract]
    public class ServicePopulateData : ProtoMessage<ServicePopulateData>, IServicePopulateData
    {
        [ProtoMember(1)]
        public TriggerSource TriggerSource { get; set; }

        [ProtoMember(2)]
        public int SubscriptionId { get; set; }

        public override int RoutingKey
        {
            // there is actually no use for a routing key here
            get { return default(int); }
        }

        #region object overrides

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means an instance of a subclass never equals a
            // ServicePopulateData, even when its field values match.
            if (obj.GetType() != typeof (ServicePopulateData)) return false;
            return Equals((ServicePopulateData)obj);
        }

        public bool Equals(ServicePopulateData other) {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(other.TriggerSource, TriggerSource) && Equals(other.SubscriptionId, SubscriptionId);
        }

        public override int GetHashCode() {
            int result = TriggerSource.GetHashCode();
            // Multiply-and-xor combine, so field order matters: with a TriggerSource hash of h and
            // SubscriptionId 5, the result is (h * 397) ^ 5.
            result = (result * 397) ^ SubscriptionId.GetHashCode();
            return result;
        }

        public override string ToString()
        {
            var serviceTriggerText = string.Format("ServicePopulateData - TriggerSource: {0}, SubscriptionId: {1}", TriggerSource, SubscriptionId);
            return serviceTriggerText;
        }
        #endregion
    }
}
