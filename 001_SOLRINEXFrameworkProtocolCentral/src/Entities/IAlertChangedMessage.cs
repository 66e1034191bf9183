/*
 * Central message that carries an AlertChanged payload. It derives from ICentralMessage directly.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Proto;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    public interface IAlertChangedMessage : ICentralMessage
    {
        AlertChanged Data { get; }
    }
}
