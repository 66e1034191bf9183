using System;
using SOLRINEX.Framework.Protocol.Unit.Factory;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5347
{
    public class MinorVersion : BaseMinorVersion
    {
        private const string FW_FORMATED_VERSION = "5.3.4.7";
        public const int FW_VERSION = 5347;
        private const int READ_ADDRESS_START = 0x5000FC00;
        /// <summary>
        /// The window ends 0x12A above READ_ADDRESS_START.
        /// </summary>
        private const int READ_ADDRESS_END = 0x5000FD2A;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 08, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}
