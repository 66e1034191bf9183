/*
 * Describes firmware 5712 by passing its formatted number and read address range to the shared
 * base, then creating the unit-to-host and host-to-unit message sets.
 */
using System;
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5712
{
    /// <summary>
    /// Enumeration of version 5 constants and configurations.
    /// </summary>
    public class MinorVersion : V5BaseMinorVersion
    {
        /// <summary>
        /// Firmware version of the unit.
        /// </summary>
        public const int FW_VERSION = 5712;
        private const string FW_FORMATED_VERSION = "5.7.1.2";
        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FE46;

        public MinorVersion() : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010,12,01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // The parameter list is built with the same two address constants passed to the base.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END)); 
        }
    }
}
