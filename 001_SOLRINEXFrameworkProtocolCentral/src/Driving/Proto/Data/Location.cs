using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// A geographic position: the position of an Address, and what the geocoding service decodes into an address.
    /// No caller reads any of its members yet.
    /// </summary>
    [ProtoContract]
    public class Location
    {
    }
}
