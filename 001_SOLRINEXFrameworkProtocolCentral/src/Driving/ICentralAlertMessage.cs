/*
 * Central message whose only added member is a CentralAlert payload. It derives from
 * ICentralMessage directly, not from IDrivingMessage, so it has no IDrivingEvent.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    [PublicAPI]
    public interface ICentralAlertMessage : ICentralMessage
    {
        CentralAlert Data { get; }
    }
}
