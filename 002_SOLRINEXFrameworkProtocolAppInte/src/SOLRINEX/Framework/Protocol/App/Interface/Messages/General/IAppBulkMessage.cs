using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.General
{
    /// <summary>
    /// Several application messages carried as one.
    /// </summary>
    public interface IAppBulkMessage : IBulkMessage
    {
    }
}
