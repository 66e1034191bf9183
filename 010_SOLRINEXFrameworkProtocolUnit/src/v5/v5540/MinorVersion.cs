using System;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5540
{
    /// <summary>
    /// Represent the protocol minor version of the V5.5.4.0 minor version.
    /// </summary>
    public class MinorVersion : V5BaseMinorVersion
    {
        /// <summary>
        /// The firmware version that refers to the represented minor version.
        /// </summary>
        public const int FW_VERSION = 5540;

        /// <summary>
        /// The formatted version of the represented minor version.
        /// </summary>
        private const string FW_FORMATED_VERSION = "5.5.4.0";

        /// <summary>
        /// Readable address span for 5.5.4.0. The end minus the start is 0x1B6, which is 438. The
        /// same pair goes to the base class and to UnitParameters, so both must change together.
        /// </summary>
        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FDB6;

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
