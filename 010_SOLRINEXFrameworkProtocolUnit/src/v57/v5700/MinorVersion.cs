/*
 * Registers firmware 5700 as a v57 minor version, passing its number, formatted string, release
 * date and read address range to the base, then installing both message sets.
 */
using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.v57;

namespace SOLRINEX.Framework.Protocol.Unit.v57.v5700
{
    public class MinorVersion : V57BaseMinorVersion
    {
        public const int FW_VERSION = 5700;
        const string FW_FORMATED_VERSION = "5.7.0.0";
        const int READ_ADDRESS_START = 0x5000FC00;
        const int READ_ADDRESS_END = 0x5000FE32;


        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010,1,1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // Host-to-unit parameters reuse the same read address range that is handed to the
            // base.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}
