using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages
{
    /// <summary>
    /// <para>Description      : An add-on was given to an owner unit (ou)</para>
    /// </summary>
    public interface IAddOnAddMessage : IAddOnMessage, ICentralMessage
    {
    }
}
