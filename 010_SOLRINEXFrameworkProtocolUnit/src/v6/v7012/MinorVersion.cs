/*
 * Describes firmware 7012. It passes the formatted version, the version number and the read
 * address range to BaseMinorVersion, then creates the 7012 U2H and H2U message sets. The H2U set
 * gets unit parameters built over the same address range.
 */
#region Using Directives

using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7012 {
    public class MinorVersion : BaseMinorVersion {
        
        public const int FW_VERSION = 7012;

        private const string FW_FORMATED_VERSION = "7.0.1.2";

        private const int READ_ADDRESS_START = 0x50010000;

        private const int READ_ADDRESS_END = 0x50010A57;

        #region Ctor

        public MinorVersion() : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2019, 10, 2), READ_ADDRESS_START, READ_ADDRESS_END) {
            U2HMessages = new U2HMessages();
            // Uses the same bounds as the base call, so both agree on the readable range.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }

        #endregion

    }

}
