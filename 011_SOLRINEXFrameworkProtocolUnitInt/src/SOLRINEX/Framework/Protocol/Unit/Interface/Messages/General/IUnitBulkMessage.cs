using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.General
{
    /// <summary>
    /// A bulk of unit messages.
    /// </summary>
    public interface IUnitBulkMessage : IBulkMessage
    {
    }
}
