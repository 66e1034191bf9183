/*
 * Read-only command message contract that adds a Version_Major and Version_Minor pair, both
 * ushort, to the inherited SSN and CommandType.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HDiagUSWUpdateMessage : IU2HGenericCommandMessage
    {
        ushort Version_Major { get; }
        ushort Version_Minor { get; }
    }
}
