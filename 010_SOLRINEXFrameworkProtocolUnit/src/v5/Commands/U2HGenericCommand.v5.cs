/*
 * Adds a generic-structure id to the v5 unit-to-host command and copies it into ExtendedId, since
 * that base constructor takes no extended id.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Commands
{
    internal class U2HGenericCommand : U2HCommand, IUnitGenericCommand
    {
        public U2HGenericCommandStructureType StructId { get; private set; }
        public U2HGenericCommand(string sName, byte byCmdId, short shDataLength, U2HGenericCommandStructureType structId, bool bRequiresAck = true)
            : base(sName, byCmdId, shDataLength, bRequiresAck)
        {
            StructId = structId;
            // The double cast keeps only the low byte, so a StructId of 0x0105 gives ExtendedId
            // 0x05.
            ExtendedId = (byte) (ushort) StructId;
        }

        public override string ToString()
        {
            return base.ToString() + string.Format(", StructId: {0}", StructId);
        }
    }
}
