/*
 * Builds or parses the host-to-unit memory read request. The build constructor appends the start
 * address and byte count after the envelope fields and then serializes. The parse constructor
 * appends empty fields in the same order and then parses, so the two orders must stay identical to
 * the wire layout. The declared data length is the Read table entry's 6.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.H2U
{
    /// <summary>
    /// Asks the unit for a block of memory: the start address as four hex characters, as the
    /// ReadResponse carries it, then the byte count as two.
    /// </summary>
    public class H2UReadMessage : BaseH2UMessage, IH2UReadMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Read.Command;

        private const string START_ADDRESS_FIELD_NAME = "StartAddress";
        private const string BYTE_COUNT_FIELD_NAME = "ByteCount";

        /// <summary>
        /// Uses address 0, byte count 0 and unit id 0.
        /// </summary>
        public H2UReadMessage()
            : this(0, 0)
        {
        }

        /// <summary>
        /// The address is stored as a short and the count as a byte, so only counts 0 to 255 keep
        /// their value; 300, for example, becomes 44.
        /// </summary>
        public H2UReadMessage(int iStartAddress, short shByteCount)
            : base(COMMAND, COMMAND.DataLength, 0)
        {
            AddField(new UnitMessageFieldShort(START_ADDRESS_FIELD_NAME, (short)iStartAddress));
            AddField(new UnitMessageFieldByte(BYTE_COUNT_FIELD_NAME, (byte)shByteCount));
            FieldsToBuffer();
        }

        public H2UReadMessage(byte[] bytarReadBuffer)
            : base(COMMAND, bytarReadBuffer)
        {
            AddField(new UnitMessageFieldShort(START_ADDRESS_FIELD_NAME));
            AddField(new UnitMessageFieldByte(BYTE_COUNT_FIELD_NAME));
            BufferToFields();
        }

        public int StartAddress
        {
            // The stored short is widened to int.
            get { return (short)this[START_ADDRESS_FIELD_NAME].GetValue(); }
        }

        public short ByteCount
        {
            get { return (byte)this[BYTE_COUNT_FIELD_NAME].GetValue(); }
        }
    }
}
