using System;
using SOLRINEX.Framework.Protocol.Unit.v5.v5844;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5870
{
    /// <summary>
    /// The class that is used for the 5.8.7.0 MinorVersion
    /// </summary>
    public class MinorVersion : V5BaseMinorVersion
    {
        /// <summary>
        /// 5.8.7 MiniMaster version.
        /// </summary>
        public const int FW_VERSION = 5870;

        /// <summary>
        /// 5.8.7 MiniMaster formatted version.
        /// </summary>
        private const string FW_FORMATED_VERSION = "5.8.7.0";

        private const int READ_ADDRESS_START = 0x5000FC00; //Flash address = 0x5000FC00
        private const int READ_ADDRESS_END = 0x5000FEA0;

        /// <summary>
        /// Default constructor. This constructs the MinorVersion with the new U2H+H2U messages.
        /// </summary>
        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // The messages are built from this revision's parameter subclass, so they include the
            // parameter added in 5.8.7.0.
            H2UMessages = new v5.v5870.H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }//constructor
    }//main class
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5870
