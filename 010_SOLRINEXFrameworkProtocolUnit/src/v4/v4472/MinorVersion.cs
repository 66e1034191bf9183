#region USING DIRECTIVES

using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Protocol.Unit.v4.Messages;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v4.v4472
{
    public class MinorVersion : BaseMinorVersion
    {
        #region CONST MEMBERS

        //!!! Changes to this version FW are declared here !!!

        public const int FW_VERSION = 4472;
        private const string FW_FORMATED_VERSION = "4.4.7.2";
        private const int READ_ADDRESS_START = 0x5000FC00;
        /// <summary>
        /// The window runs from 0x5000FC00 to 0x5000FD32, a span of 0x132 (306) addresses.
        /// </summary>
        private const int READ_ADDRESS_END = 0x5000FD32;

        #endregion

        #region CONSTRUCTORS

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2009, 01, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }

        #endregion
    }
}
