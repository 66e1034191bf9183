using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Message
{
    /// <summary>
    /// Type id and name of one central message, as filled into the [Offset] fields of the
    /// central message tables (AddOns, OU, Vehicle).
    /// </summary>
    public interface ICentralMessageInfo : IMessageInfo
    {
    }
}
