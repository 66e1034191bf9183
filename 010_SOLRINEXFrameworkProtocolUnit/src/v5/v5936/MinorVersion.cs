/*
 * Describes firmware 5936. It keeps the date and read start of 5935 but sets the read end two
 * higher, at 0x5000FED2. The constructor hands these values to the base, then builds the v5936 U2H
 * set and an H2U set over unit parameters with the same window.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5936
{
    /// <summary>
    /// Represents an AMSP version
    /// </summary>
    public class MinorVersion : V5BaseMinorVersion
    {
        #region Constants

        public const int FW_VERSION = 5936;
        private const string FW_FORMATED_VERSION = "5.9.3.6";
        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FED2;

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
