/*
 * Declares the contract for generic unit commands, each of which exposes a structure kind from the
 * short-backed U2HGenericCommandStructureType, where NONE is zero.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Commands
{
    public interface IUnitGenericCommand : IBaseUnitCommand
    {
        U2HGenericCommandStructureType StructId { get; }
    }

    public enum U2HGenericCommandStructureType : short
    {
        NONE = 0,
        FirmwareParams = 1,
        DriverKey = 2,
        Ignition = 3,
        RFID = 4
    }
}
