/*
 * Holds the fixed definition of one unit command: id, name, direction, payload length, whole
 * buffer size, acknowledgement flag and major version. The shorter constructor forwards to the
 * full one with MajorVersionType.NONE. Both constructors set every value once, and
 * IBaseUnitCommand exposes them read-only. ExtendedId is the exception: only derived classes can
 * set it.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Message
{
    /// <summary>
    /// Command definition shared by every unit message table: id, name, direction, payload length
    /// (-1 = variable), whole buffer size and whether the unit acknowledges it.
    /// </summary>
    public abstract class BaseUnitCommand : IBaseUnitCommand
    {
        #region Object Lifecycle

        protected BaseUnitCommand(byte byCmdId, string sName, MessageDirection direction, short shDataLength,
            short shBufferSize, bool bRequiresAck)
            : this(MajorVersionType.NONE, byCmdId, sName, direction, shDataLength, shBufferSize, bRequiresAck)
        {
        }

        protected BaseUnitCommand(MajorVersionType majorVersionType, byte byCmdId, string sName, MessageDirection direction,
            short shDataLength, short shBufferSize, bool bRequiresAck)
        {
            MajorVersionType = majorVersionType;
            Id = byCmdId;
            Name = sName;
            Direction = direction;
            DataLength = shDataLength;
            BufferSize = shBufferSize;
            RequiresAck = bRequiresAck;
        }

        #endregion //Object Lifecycle

        #region Implementation of IBaseUnitCommand

        public byte Id { get; private set; }
        /// <summary>
        /// No constructor sets this, so it stays 0 unless a derived class assigns it;
        /// BaseUnitMessage shifts it into bits 8-15 of the message type id, so commands sharing an
        /// Id can still differ.
        /// </summary>
        public byte ExtendedId { get; protected set; }
        public string Name { get; private set; }
        public MessageDirection Direction { get; private set; }
        public MajorVersionType MajorVersionType { get; private set; }
        public short DataLength { get; private set; }
        public short BufferSize { get; private set; }
        public bool RequiresAck { get; private set; }

        #endregion

        public override string ToString()
        {
            // Id prints as two hex digits, e.g. 10 gives 0x0A; any direction other than H2U,
            // General included, prints as U2H.
            return string.Format("Command: {0} (0x{1:X2}), Direction: {2}, DataLength: {3}, BufferSize: {4}, RequiresAck: {5}",
                                 Name, Id, Direction == MessageDirection.H2U ? "H2U" : "U2H", DataLength, BufferSize, RequiresAck);
        }
    }
}
