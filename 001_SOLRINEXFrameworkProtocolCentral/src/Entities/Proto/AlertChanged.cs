/*
 * Protobuf message saying the alert with AlertID underwent the given ChangeOperation; RoutingKey
 * returns RootOU, so alerts under the same RootOU share a route.
 */
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Proto
{
    [ProtoContract]
    public class AlertChanged : ProtoMessage<AlertChanged>
    {
        [ProtoMember(1)]
        public int RootOU { get; set; }

        [ProtoMember(2)]
        public int AlertID { get; set; }
    
        [ProtoMember(3)]
        public ChangeOperation Operation { get; set; }
        
        public override int RoutingKey { get { return RootOU; } }
    }
}
