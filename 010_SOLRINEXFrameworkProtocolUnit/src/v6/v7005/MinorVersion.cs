using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7005
{
    public class MinorVersion : BaseMinorVersion
    {
        public const int FW_VERSION = 7005;

        private const string FW_FORMATED_VERSION = "7.0.0.5";

        private const int READ_ADDRESS_START = 0x50010000;
        /// <summary>
        /// The range ends at offset 0x8FB, which is 0x120 bytes beyond the 0x7DB end of 7004.
        /// </summary>
        private const int READ_ADDRESS_END = 0x500108FB;

        #region Constructors (1)

        public MinorVersion() : base(FW_FORMATED_VERSION, FW_VERSION, new System.DateTime(2012, 8, 24), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            //Init Parameters
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }

        #endregion Constructors
    }
}
