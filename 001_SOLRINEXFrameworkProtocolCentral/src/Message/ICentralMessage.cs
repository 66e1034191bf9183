using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Message
{
    /// <summary>
    /// Common contract of every central message; the driving, entity, add-on and third party
    /// message interfaces derive from it.
    /// </summary>
    public interface ICentralMessage : IBaseMessage
    {
    }
}
