using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v4.Commands;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.H2U
{
    /// <summary>
    /// Writes bytes to unit memory: the start address as four hex characters, as the ReadResponse
    /// carries it, the reload flag as two (01 or 00), then each data byte as two hex characters.
    /// </summary>
    public class H2UWriteMessage : BaseH2UMessage, IH2UWriteMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Write.Command;

        private const string START_ADDRESS_FIELD_NAME = "StartAddress";
        private const string RELOAD_FIELD_NAME = "IsCommit";
        private const string DATA_FIELD_NAME = "WriteData";
        private const short START_ADDRESS_FIELD_SIZE = 4;
        /// <summary>
        /// Characters before the data: the start address and the reload flag.
        /// </summary>
        private const short WRITE_HEADER_SIZE = START_ADDRESS_FIELD_SIZE + UnitMessageFieldByte.SIZE;

        public H2UWriteMessage()
            : this(0, 0, null, false)
        {
        }

        public H2UWriteMessage(int iStartAddress, short shByteCount, byte[] buffValue, bool bReloadFromFlash)
            : base(COMMAND, (short)(WRITE_HEADER_SIZE + 2 * shByteCount), 0)
        {
            AddField(new UnitMessageFieldShort(START_ADDRESS_FIELD_NAME, (short)iStartAddress));
            AddField(new UnitMessageFieldByte(RELOAD_FIELD_NAME, bReloadFromFlash ? (byte)1 : (byte)0));
            AddField(new UnitMessageFieldWriteBuffer(DATA_FIELD_NAME, buffValue));
            FieldsToBuffer();
        }

        public H2UWriteMessage(byte[] bytarBuffer)
            : base(COMMAND, bytarBuffer)
        {
            AddField(new UnitMessageFieldShort(START_ADDRESS_FIELD_NAME));
            AddField(new UnitMessageFieldByte(RELOAD_FIELD_NAME));
            // The data is what the envelope and the header leave, kept as its hex characters.
            short shDataSize = (short)(bytarBuffer.Length - H2UCommand.H2U_MESSAGE_ENVELOPE_SIZE - WRITE_HEADER_SIZE);
            AddField(new UnitMessageFieldString(DATA_FIELD_NAME, shDataSize, shDataSize));
            BufferToFields();
        }

        public int StartAddress
        {
            get { return (short)this[START_ADDRESS_FIELD_NAME].GetValue(); }
        }

        public byte CommitParams
        {
            get { return (byte)this[RELOAD_FIELD_NAME].GetValue(); }
        }

        /// <summary>
        /// The data bytes, read from their two hex characters each.
        /// </summary>
        public byte[] Data
        {
            get { return Transform.HexToBuffer((string)this[DATA_FIELD_NAME].GetValue()); }
        }
    }
}
