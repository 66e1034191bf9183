/*
 * Describes firmware 5363: it gives the base its formatted version, number, fixed date and read
 * address range. It installs its message sets, and the H2U set receives UnitParameters built from
 * the same address range.
 */
#region Using

using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.v5359;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5363
{
    public class MinorVersion : V5BaseMinorVersion
    {
        #region Constructor

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }

        #endregion

        public const int FW_VERSION = 5363;
        private const string FW_FORMATED_VERSION = "5.3.6.3";
        private const int READ_ADDRESS_START = 0x5000FC00;  //each firmware has put it's own read address. Used to choose the appropriate protocol
        /// <summary>
        /// Upper bound of the read range, used by both the base and the UnitParameters instance.
        /// </summary>
        private const int READ_ADDRESS_END = 0x5000FD40;
	}
}
