using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// The vehicle an event or alert belongs to (IDrivingEvent.Vehicle, CentralAlert.Vehicle).
    /// No caller reads any of its members yet.
    /// </summary>
    [ProtoContract]
    public class Vehicle
    {
    }
}
