/*
 * Describes firmware 5708 by passing its formatted number and read address range to the shared
 * base, then building its message sets.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5708
{
    public class MinorVersion : V5BaseMinorVersion
    {
        /// <summary>
        /// Firmware version of the unit.
        /// </summary>
        public const int FW_VERSION = 5708;
        private const string FW_FORMATED_VERSION = "5.7.0.8";
        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FE44;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // Building the parameters here runs the constructor chain from 5654 upward, so the
            // list holds every setting added along the way.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }

    }
}
