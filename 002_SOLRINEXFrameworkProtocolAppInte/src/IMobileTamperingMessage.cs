/*
 * Unit session message with a raw tampering state byte, a driver id string and GPS fixes for the
 * start, end and max points.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit
{
    public interface IMobileTamperingMessage : IUnitSessionMessage
    {
        byte  TamperingState { get; }
        string DriverId { get; }
        IGPSInfo StartGps { get; }
        IGPSInfo EndGps { get; }
        IGPSInfo MaxGps { get; }
    }
}
