/*
 * The same contract as in v57: a base unit command exposing its StructId.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v6.Commands
{
    public interface IUnitGenericCommand : Protocol.Unit.Interface.Commands.IBaseUnitCommand
    {
        U2HGenericCommandStructureType StructId { get; }
    }
}
