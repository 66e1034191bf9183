using System;
using SOLRINEX.Framework.Protocol.Unit.v5.v5844;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5788
{
    /// <summary>
    /// The class that is used for the 5.7.8.8 MinorVersion
    /// </summary>
    public class MinorVersion : V5BaseMinorVersion
    {
        /// <summary>
        /// 5.7.8.8 MiniMaster version.
        /// </summary>
        public const int FW_VERSION = 5788;

        /// <summary>
        /// 5.7.8.8 MiniMaster formatted version.
        /// </summary>
        private const string FW_FORMATED_VERSION = "5.7.8.8";

        /// <summary>
        /// The end is 0x5000FE73, three bytes past 5.7.8.3.
        /// </summary>
        private const int READ_ADDRESS_START = 0x5000FC00; //Flash address = 0x5000FC00
        private const int READ_ADDRESS_END = 0x5000FE73;

        /// <summary>
        /// Default constructor. This constructs the MinorVersion with the new U2H+H2U messages.
        /// </summary>
        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            // This set adds panic-button decoding to the ones it inherits.
            U2HMessages = new U2HMessages();
            H2UMessages = new v5.v5788.H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }//constructor
    }//main class
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5788
