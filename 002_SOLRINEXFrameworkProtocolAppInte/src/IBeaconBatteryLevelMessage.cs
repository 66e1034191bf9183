/*
 * Unit session message that reports a beacon's battery level as an int, together with the beacon's
 * short code string.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit
{
    public interface IBeaconBatteryLevelMessage : IUnitSessionMessage
    {
        int BatteryLevel { get; }
        string BeaconShortCode { get; }
    }
}
