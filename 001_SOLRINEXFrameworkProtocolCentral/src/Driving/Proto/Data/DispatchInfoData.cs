using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// Dispatch information carried by a dispatch driving event (IDispatchEventData.DispatchInfo).
    /// No caller reads any of its members yet.
    /// </summary>
    [ProtoContract]
    public class DispatchInfoData
    {
    }
}
