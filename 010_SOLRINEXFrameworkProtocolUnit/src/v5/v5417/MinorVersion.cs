/*
 * Describes firmware 5417 by its number, formatted string and read address range, and builds its
 * two message sets. The host-to-unit set receives a parameter table over that same range.
 */
using System;
using SOLRINEX.Framework.Protocol.Unit.Interface;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5417
{
    public class MinorVersion : BaseMinorVersion
    {
        public const int FW_VERSION = 5417;

        #region Version Data Const Definitions

        private const string FW_FORMATED_VERSION = "5.4.1.7";

        private const int READ_ADDRESS_START = 0x5000FC00;
        /// <summary>
        /// The range spans 0x142, or 322, addresses.
        /// </summary>
        private const int READ_ADDRESS_END = 0x5000FD42;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END)); 
        }
    }
}
