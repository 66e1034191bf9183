using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// The organizational unit (ou) an event or alert belongs to (IDrivingEvent.Ou, CentralAlert.OrganizationalUnit).
    /// No caller reads any of its members yet.
    /// </summary>
    [ProtoContract]
    public class OrganizationalUnit
    {
    }
}
