/*
 * Describes firmware 5935. It uses the same date and read start as 5930, but its read end is
 * 0x5000FED0, two higher. The constructor hands these values to the base, then builds the v5935
 * U2H set and an H2U set over unit parameters with the same window.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5935
{
    /// <summary>
    /// Represents an AMSP version
    /// </summary>
    public class MinorVersion : V5BaseMinorVersion
    {
        #region Constants

        public const int FW_VERSION = 5935;
        private const string FW_FORMATED_VERSION = "5.9.3.5";
        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FED0;

        #endregion Constants

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1),
                READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(
                READ_ADDRESS_START, READ_ADDRESS_END));
        }

        #endregion Ctor
    }
}
