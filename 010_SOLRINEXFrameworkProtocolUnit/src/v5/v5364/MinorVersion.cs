using System;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5364
{
    /// <summary>
    /// Class for supporting minor version specific definitions.
    /// </summary>
    public class MinorVersion : BaseMinorVersion
    {
        /// <summary>
        /// The protocol version.
        /// </summary>
        public const int FW_VERSION = 5364;
        /// <summary>
        /// This formatted version and FW_VERSION must describe the same revision.
        /// </summary>
        private const string FW_FORMATED_VERSION = "5.3.6.4";
        /// <summary>
        /// The readable address range is passed both to the base class and to UnitParameters, so
        /// both use the same bounds.
        /// </summary>
        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FD42;

        /// <summary>
        /// Default Ctor.
        /// </summary>
        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // Reads are checked against this range when a read buffer is decoded.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}
