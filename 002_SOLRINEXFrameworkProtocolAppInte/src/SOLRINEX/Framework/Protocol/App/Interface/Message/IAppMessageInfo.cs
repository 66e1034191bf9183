using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Message
{
    /// <summary>
    /// Descriptor (id, name, type id, type name) of one registered application message.
    /// </summary>
    public interface IAppMessageInfo : IMessageInfo
    {
    }
}
