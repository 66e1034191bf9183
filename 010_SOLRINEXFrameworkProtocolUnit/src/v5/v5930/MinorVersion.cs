/*
 * Describes firmware 5930. The constructor passes the formatted version, the version number, a
 * fixed date and the read address window to the base. It then builds the v5930 U2H message set and
 * an H2U message set whose unit parameters cover that same window.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5930
{
    /// <summary>
    /// Represents an AMSP version
    /// </summary>
    public class MinorVersion : V5BaseMinorVersion
    {
        #region Constants

        public const int FW_VERSION = 5930;
        private const string FW_FORMATED_VERSION = "5.9.3.0";
        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FECE;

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
