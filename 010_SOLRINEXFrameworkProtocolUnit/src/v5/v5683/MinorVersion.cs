/*
 * Describes firmware 5683 and sets up its unit-to-host and host-to-unit message tables.
 */
using System;
using SOLRINEX.Framework.Protocol.Base;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5683
{
    public class MinorVersion : V5BaseMinorVersion
    {
        public const int FW_VERSION = 5683;
        const string FW_FORMATED_VERSION = "5.6.8.3";
        const int READ_ADDRESS_START = 0x5000FC00;
        const int READ_ADDRESS_END = 0x5000FE37;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // The same read range goes both to the base version and to the UnitParameters handed
            // to the host-to-unit table.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}
