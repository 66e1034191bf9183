/*
 * Describes protocol minor version 5376. It passes its formatted and numeric version, a date and a
 * read address range to the V5 base, then attaches the two message sets.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5376 {

    /// <summary>
    /// Protocol minor version 5376
    /// </summary>
    public class MinorVersion : V5BaseMinorVersion {
        public const int FW_VERSION = 5376;

        private const string FW_FORMATED_VERSION = "5.3.7.6";

        private const int READ_ADDRESS_START = 0x5000FC00;
        private const int READ_ADDRESS_END = 0x5000FD4D;


        #region Constructors

        public MinorVersion() 
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END){


            this.U2HMessages = new U2HMessages();
            // The same start and end constants go to both the base and UnitParameters, so changing
            // either constant changes both places together.
            this.H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }

        #endregion
    }
}
