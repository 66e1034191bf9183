/*
 * Describes firmware 5685 by passing its formatted number and read address range to the shared
 * base, then building its message sets.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5685
{
    public class MinorVersion : V5BaseMinorVersion
    {
        /// <summary>
        /// Firmware version of the unit.
        /// </summary>
        public const int FW_VERSION = 5685;
        private const string FW_FORMATED_VERSION = "5.6.8.5";
        private const int READ_ADDRESS_START = 0x5000FC00;
        /// <summary>
        /// The start is the same as for firmware 5656, but this end lies above the 0x5000FE32 used
        /// there, so the read range is wider.
        /// </summary>
        private const int READ_ADDRESS_END = 0x5000FE3F;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}
