using System;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5729
{
    public class MinorVersion : V5BaseMinorVersion
    {
        public const int FW_VERSION = 5729;
        private const string FW_FORMATED_VERSION = "5.7.2.9";
        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FE4D;
        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // The parameters receive the same start and end addresses, so both share one read
            // range.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}
