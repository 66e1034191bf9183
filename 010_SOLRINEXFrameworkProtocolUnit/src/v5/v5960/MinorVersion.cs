/*
 * Describes firmware 5960. The formatted version, number, date and read window from 0x5000FC00 to
 * 0x5000FED7 go to the base constructor. The constructor then builds the v5960 U2H set and an H2U
 * set over v5960 unit parameters with the same window.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5960
{
    /// <summary>
    ///     Represents an AMSP version
    /// </summary>
    public class MinorVersion : V5BaseMinorVersion
    {
        #region Constants

        public const int FW_VERSION = 5960;
        private const string FW_FORMATED_VERSION = "5.9.6.0";
        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FED7;

        #endregion Constants

        #region Ctor

        /// <summary>
        ///     Ctor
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
