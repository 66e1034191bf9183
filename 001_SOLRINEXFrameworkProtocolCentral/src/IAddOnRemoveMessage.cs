using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages
{
    /// <summary>
    /// <para>Description      : An add-on was taken from an owner unit (ou)</para>
    /// </summary>
    public interface IAddOnRemoveMessage : IAddOnMessage, ICentralMessage
    {
    }
}
