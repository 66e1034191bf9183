using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Byte-backed, so values must stay within 0 to 255.
    /// </summary>
    public enum DriverKeyType:byte
    {
        DALLAS=0,
        RFID=1,
        Unknown=0xFF
    }
    /// <summary>
    /// Reports a driver identification key read by the unit.
    /// </summary>
    public interface IDriverKeyMessage : IUnitMessage
    {
        /// <summary>
        /// Returns the Driver Key Type
        /// </summary>
        DriverKeyType KeyType { get; }

        /// <summary>
        /// Driver Key
        /// </summary>
        String Key { get; }
    }
}
