using System;
using SOLRINEX.Framework.Protocol.Unit.Factory;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5100
{
    public class MinorVersion : BaseMinorVersion
    {
        private const string FW_FORMATED_VERSION = "5.1.0.0";
        public const int FW_VERSION = 5100;
        private const int READ_ADDRESS_START = 0x5000FC00;
        /// <summary>
        /// The window ends 0xFE above READ_ADDRESS_START.
        /// </summary>
        private const int READ_ADDRESS_END = 0x5000FCFE;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 01, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}
