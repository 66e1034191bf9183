using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// One rule parameter of a geofence (IGeoFenceData.RulesParameters). The name is spelled as its
    /// callers spell it. No caller reads any of its members yet.
    /// </summary>
    [ProtoContract]
    public class GeoFenceRuleParamter
    {
    }
}
