using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Commands;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages
{
    /// <summary>
    /// Contains a strongly typed desciption of all valid v4 H2U messages.
    /// Lengths count data characters: Ack and Bias carry no data, Read a start address (4) and a
    /// byte count (2), Write a start address (4), a reload flag (2) and the data (2 a byte), and
    /// SetRTC one v4 timestamp (12).
    /// </summary>
    public class H2UMessages
    {
        /// <summary>
        /// Single shared catalogue; the private constructor prevents any other instance.
        /// </summary>
        public static readonly H2UMessages Messages = new H2UMessages();

        public readonly MessageDirection DIRECTION = MessageDirection.H2U;

        public readonly IUnitMessageInfo Ack = new UnitMessageInfo(new H2UCommand("Ack", 0x01, 0, false));
        public readonly IUnitMessageInfo Write = new UnitMessageInfo(new H2UCommand("Write", 0x03, -1, true));
        public readonly IUnitMessageInfo Read = new UnitMessageInfo(new H2UCommand("Read", 0x04, 6, true));
        public readonly IUnitMessageInfo SetRTC = new UnitMessageInfo(new H2UCommand("SetRTC", 0x05, 12, true));
        /// <summary>
        /// No file gives the Bias id; 0x10 is the id of the SSNBias report the unit answers with.
        /// </summary>
        public readonly IUnitMessageInfo Bias = new UnitMessageInfo(new H2UCommand("Bias", 0x10, 0, true));

        private H2UMessages()
        {
        }
    }
}
