/*
 * Read-only registration message with an integer FirmwareVersion, an IMEIHash byte array, and
 * UnitSN and UnitIMSI as strings.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HRegisterUnitIMEIMessage : IU2HMessage
    {
        int FirmwareVersion { get; }
        byte[] IMEIHash { get; }
        string UnitSN { get; }
        string UnitIMSI { get; }
    }
}
