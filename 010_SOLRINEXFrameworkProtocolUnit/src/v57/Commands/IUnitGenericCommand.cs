/*
 * Extends the base unit command with a read-only StructId that names its structure type.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v57.Commands
{
    public interface IUnitGenericCommand : Protocol.Unit.Interface.Commands.IBaseUnitCommand
    {
        U2HGenericCommandStructureType StructId { get; }
    }
}
