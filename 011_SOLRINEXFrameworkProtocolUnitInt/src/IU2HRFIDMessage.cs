/*
 * Extends IU2HDriverKeyMessage with byte BatteryLevel and DebugInfo, so it also exposes
 * DriverKeyType, DallasID, SSN and CommandType.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HRFIDMessage : IU2HDriverKeyMessage
    {
        byte BatteryLevel { get; }
        byte DebugInfo { get; }
    }
}
