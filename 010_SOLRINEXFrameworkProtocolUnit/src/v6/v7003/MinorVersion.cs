using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7003
{
    public class MinorVersion : BaseMinorVersion
    {
        public const int FW_VERSION = 7003;

        private const string FW_FORMATED_VERSION = "7.0.0.3";

        private const int READ_ADDRESS_START = 0x50010000;
        /// <summary>
        /// The range ends at offset 0x7D7, three bytes beyond the 0x7D4 end used by 7002.
        /// </summary>
        private const int READ_ADDRESS_END = 0x500107D7;

        #region Constructors (1)

        public MinorVersion() : base(FW_FORMATED_VERSION, FW_VERSION, new System.DateTime(2012, 8, 13), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            //Init Parameters
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }

        #endregion Constructors
    }
}
