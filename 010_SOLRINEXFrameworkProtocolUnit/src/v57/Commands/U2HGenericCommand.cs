namespace SOLRINEX.Framework.Protocol.Unit.v57.Commands
{
    /// <summary>
    /// Generic commands share one command id and are told apart by their structure type, which is
    /// also carried as the extended id.
    /// </summary>
    internal class U2HGenericCommand : U2HCommand, IUnitGenericCommand
    {
        public U2HGenericCommandStructureType StructId { get; private set; }

        public U2HGenericCommand(string sName, byte byCmdId, short dataLength, U2HGenericCommandStructureType structType, bool isPlainCommand = true)
            : base(sName, byCmdId, dataLength, isPlainCommand, (byte)structType)
        {
            StructId = structType;
        }
    }
}
