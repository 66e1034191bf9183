using System;
using SOLRINEX.Framework.Protocol.Unit.v5.v5844;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5755
{
    /// <summary>
    /// The class that is used for the 5.7.5.5 MinorVersion
    /// </summary>
    public class MinorVersion : V5BaseMinorVersion
    {
        /// <summary>
        /// 5.7.5.5 MiniMaster version.
        /// </summary>
        public const int FW_VERSION = 5755;

        /// <summary>
        /// 5.7.5.5 MiniMaster formatted version.
        /// </summary>
        private const string FW_FORMATED_VERSION = "5.7.5.5";

        /// <summary>
        /// The end is 0x5000FE5B, two bytes past 5.7.4.9.
        /// </summary>
        private const int READ_ADDRESS_START = 0x5000FC00; //Flash address = 0x5000FC00
        private const int READ_ADDRESS_END = 0x5000FE5B;

        /// <summary>
        /// Default constructor. This constructs the MinorVersion with the new U2H+H2U messages.
        /// </summary>
        public MinorVersion() : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // This revision's own U2H set adds trip-health decoding.
            H2UMessages = new v5.v5755.H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }//constructor
    }//main class
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5755
