/*
 * Defines the v6 command descriptors. Each one records its name, id, data length and
 * acknowledgement flag. The total buffer size is the data length plus a fixed envelope: 6 bytes
 * host-to-unit and 10 bytes unit-to-host. A length of -1 passes through unchanged. The generic
 * unit-to-host command derives its extended id from its structure type.
 */
using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Commands
{
    class H2UCommand : SOLRINEX.Framework.Protocol.Unit.Messages.H2U.H2UCommand
    {
        public const short H2U_MESSAGE_ENVELOPE_SIZE = 6;
        
        public H2UCommand(String sName, byte byCmdId, short shDataLength, bool bRequiresAck = true, byte extendedId = 0) : base(MajorVersionType.v6, sName, byCmdId, shDataLength, calcBufferSize(shDataLength), bRequiresAck)
        {
            // The host-to-unit base constructor takes no extended id, so it is assigned here after
            // the base constructor runs.
            ExtendedId = extendedId;
        }

        private static short calcBufferSize(short shDataLength)
        {
            // For example, a data length of 4 gives a buffer of 10, and -1 stays -1. Lengths above
            // 32761 wrap to negative values in the short cast.
            return shDataLength == -1 ? (short) -1 : (short) (shDataLength + H2U_MESSAGE_ENVELOPE_SIZE);
        }
    }

    class U2HCommand : SOLRINEX.Framework.Protocol.Unit.Messages.U2H.U2HCommand
    {
        public const short U2H_MESSAGE_ENVELOPE_SIZE = 10;

        public U2HCommand(String sName, byte byCmdId, short shDataLength, bool bRequiresAck = true, byte extendedId = 0)
            : base(MajorVersionType.v6, sName, byCmdId, shDataLength, calcBufferSize(shDataLength), bRequiresAck, extendedId)
        {
        }

        private static short calcBufferSize(short shDataLength)
        {
            // A data length of 4 gives a buffer of 14 with the 10-byte envelope, and -1 stays -1.
            return shDataLength == -1 ? (short)-1 : (short)(shDataLength + U2H_MESSAGE_ENVELOPE_SIZE);
        }
    }

    class U2HGenericCommand : U2HCommand, IUnitGenericCommand
    {
        public U2HGenericCommandStructureType StructId { get; private set; }

        public U2HGenericCommand(String sName, byte byCmdId, short shDataLength, U2HGenericCommandStructureType structId, bool bRequiresAck = true) :
            base(sName, byCmdId, shDataLength, bRequiresAck)
        {
            StructId = structId;
            // The base constructor is called without an extended id, so this line overwrites it
            // with the enum's numeric value; only the low byte survives the byte cast.
            ExtendedId = (byte)((short)StructId);
        }

        public override string ToString()
        {
            return base.ToString() + String.Format(", StructId: {0}", StructId);
        }
    }
}
