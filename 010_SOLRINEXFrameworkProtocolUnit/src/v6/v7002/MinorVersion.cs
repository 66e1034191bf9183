using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7002
{
    public class MinorVersion : BaseMinorVersion
    {
        public const int FW_VERSION = 7002;

        private const string FW_FORMATED_VERSION = "7.0.0.2";

        private const int READ_ADDRESS_START = 0x50010000;
        private const int READ_ADDRESS_END = 0x500107D4;

        #region Constructors (1)

        /// <summary>
        /// The address range is the same as 6000's; only the version values and the date differ.
        /// </summary>
        public MinorVersion() : base(FW_FORMATED_VERSION, FW_VERSION, new System.DateTime(2012, 8, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            //Init Parameters
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }

        #endregion Constructors
    }
}
