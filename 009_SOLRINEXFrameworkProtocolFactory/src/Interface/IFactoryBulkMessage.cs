using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Factory.Interface
{
    /// <summary>
    /// Bulk of messages of any sub-factory, read back through MessageFactory.
    /// </summary>
    public interface IFactoryBulkMessage : IBulkMessage
    {
    }
}
