using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Commands
{
    /// <summary>
    /// One unit command: id, name, payload length (-1 = variable) and full buffer size.
    /// </summary>
    public interface IBaseUnitCommand
    {
        byte Id { get; }
        /// <summary>Second key of commands that share an id (generic commands: the structure type); 0 elsewhere.</summary>
        byte ExtendedId { get; }
        string Name { get; }
        MessageDirection Direction { get; }
        MajorVersionType MajorVersionType { get; }
        short DataLength { get; }
        short BufferSize { get; }
    }

    /// <summary>
    /// The commands a message table supports.
    /// </summary>
    public interface IUnitCommands
    {
        bool IsCommandSupported(byte byCmdId);
        bool IsCommandSupported(string sCommandName);
        byte GetCommandId(string sCommandName);
    }
}
