using System;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5527
{
    /// <summary>
    /// Represent the protocol minor version of the V5.5.2.7 minor version.
    /// </summary>
    public class MinorVersion : V5BaseMinorVersion
    {
        /// <summary>
        /// The firmware version that refers to the represented minor version.
        /// </summary>
        public const int FW_VERSION = 5527;

        /// <summary>
        /// The formatted version of the represented minor version.
        /// </summary>
        private const string FW_FORMATED_VERSION = "5.5.2.7";

        /// <summary>
        /// Readable address span for 5.5.2.7. The end minus the start is 0x19E, which is 414, the
        /// same as 5.5.1.8. The base class and UnitParameters share this pair.
        /// </summary>
        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FD9E;

        /// <summary>
        /// C'tor
        /// </summary>
        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {

            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}
