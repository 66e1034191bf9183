/*
 * Describes firmware 5656 by passing its formatted number and read address range to the shared
 * base, then creating its two message sets.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5656
{
    public class MinorVersion : V5BaseMinorVersion
    {
        /// <summary>
        /// Firmware version of the unit.
        /// </summary>
        public const int FW_VERSION = 5656;
        private const string FW_FORMATED_VERSION = "5.6.5.6";
        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FE32;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // The parameter list gets the same start and end constants as the base, so both work
            // over one range.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}
