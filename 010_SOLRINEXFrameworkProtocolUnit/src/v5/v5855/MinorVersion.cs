using System;
using SOLRINEX.Framework.Protocol.Unit.v5.v5844;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5855
{
    /// <summary>
    /// The class that is used for the 5.8.5.5 MinorVersion
    /// </summary>
    public class MinorVersion : V5BaseMinorVersion
    {
        /// <summary>
        /// 5.8.5.5 MiniMaster version.
        /// </summary>
        public const int FW_VERSION = 5855;

        /// <summary>
        /// 5.8.5.5 MiniMaster formatted version.
        /// </summary>
        private const string FW_FORMATED_VERSION = "5.8.5.5";

        /// <summary>
        /// The end address is per revision and marks where this firmware's settings block stops;
        /// the start is shared by every revision here. 0x5000FE94 minus 0x5000FC00 gives 0x294
        /// bytes.
        /// </summary>
        private const int READ_ADDRESS_START = 0x5000FC00; //Flash address = 0x5000FC00
        private const int READ_ADDRESS_END = 0x5000FE94;

        /// <summary>
        /// Default constructor. This constructs the MinorVersion with the new U2H+H2U messages.
        /// </summary>
        public MinorVersion() : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            // Both message sets are built here, so each revision's MinorVersion always carries its
            // own U2H and H2U collections.
            U2HMessages = new U2HMessages();
            // The parameter list gets the same read range as the base, so the settings read and
            // the messages built from them cover one flash span.
            H2UMessages = new v5.v5855.H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }//constructor
    }//main class
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5855
