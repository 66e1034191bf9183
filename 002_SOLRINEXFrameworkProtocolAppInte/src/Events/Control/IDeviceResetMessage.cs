/*
 * Declares the reset causes a device can report, each stored as one byte, and a unit message that
 * carries one of them.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Control
{
    /// <summary>
    /// The values are not contiguous, and a raw byte outside the listed values still casts to this
    /// enum without error.
    /// </summary>
    public enum DeviceResetCause : byte
    {
        OTHER = 0,
        POWER_ON_RESET = 1,
        EXTERNAL_RESET = 2,
        POWER_ON_AND_EXTERNAL_RESET = 3,
        POWER_DOWN_RESET = 8,
        NOT_ENOUGH_POWER = 9,
        POWER_ON_DOWN_EXTERNAL_COMPBINATION = 11,
        POWER_DOWN_WTD_COMBINATION = 12,
        DEEP_SLEEP_WAKEUP_RESET = 245
    }

    public interface IDeviceResetMessage : IUnitMessage
    {
        DeviceResetCause ResetCause { get; }
    }
}
