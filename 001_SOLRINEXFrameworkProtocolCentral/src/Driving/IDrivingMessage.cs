/*
 * Base contract for driving messages: a central message whose Data exposes the shared
 * IDrivingEvent. Most message interfaces in this namespace extend it.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IDrivingMessage : ICentralMessage
    {
        IDrivingEvent Data { get; }
    }
}
