/*
 * Describes firmware version 5650 and sets up its message sets. The base receives the formatted
 * and numeric versions, a fixed date and a read address range. The same range is also given to the
 * UnitParameters passed to the downlink message set.
 */
using System;
using SOLRINEX.Framework.Protocol.Unit.Interface;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5;


namespace SOLRINEX.Framework.Protocol.Unit.v5.v5650
{
    public class MinorVersion : V5BaseMinorVersion
    {
        public const int FW_VERSION = 5650;
        private const string FW_FORMATED_VERSION = "5.6.5.0";

        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FE25;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}
