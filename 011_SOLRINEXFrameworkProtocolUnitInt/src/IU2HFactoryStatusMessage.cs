using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    /// <summary>
    /// Test a flag with a mask, for example Status &amp; (1 &lt;&lt; 8) for shipping mode.
    /// </summary>
    public interface IU2HFactoryStatusMessage : IU2HMessage
    {
        /// <summary>
        /// Bit  0 - EEPROM init success
        /// Bit  1 - File System init success
        /// Bit  2 - Production OK
        /// Bit  3 - Flash Operations disabled
        /// Bit  4 - GPS device exists
        /// Bit  5 - Bluetooth device exists
        /// Bit  6 - Flash device exists
        /// Bit  7 - Flash configured
        /// Bit  8 - Unit in shipping mode
        /// Bit  9 - Is 2XX type - GPS Slow Reset feature enabled
        /// Bit  10 - Vehicle Extender association during charge
        /// Bit  11 - Vehicle Extender association during factory burn
        /// Bit  12 - SOS GSM device shutdown supported
        /// </summary>
        short Status { get; }
    }
}
