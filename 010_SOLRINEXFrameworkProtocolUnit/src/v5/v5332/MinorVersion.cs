using System;
using SOLRINEX.Framework.Protocol.Unit.Factory;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5332
{
    /// <summary>
    /// Release table that builds host-to-unit messages from the v5340 factory rather than its own
    /// namespace.
    /// </summary>
    public class MinorVersion : BaseMinorVersion
    {
        private const string FW_FORMATED_VERSION = "5.3.3.2";
        public const int FW_VERSION = 5332;
        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FD05;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 02, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // The v5340 factory is named explicitly, so changes there also change this release.
            H2UMessages = new v5340.H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}
