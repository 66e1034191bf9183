using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// Unit internals reported with a trip start (TripStartData.TripStartInternals), the
    /// counterpart of TripEndInternalsData. No caller reads any of its members yet.
    /// </summary>
    [ProtoContract]
    public class TripStartInternalsData
    {
    }
}
