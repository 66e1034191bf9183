/*
 * Service message with a settable ServiceStatus; UNKNOWN is 0, so a status that was never assigned
 * reads as UNKNOWN.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Service
{
    public interface IServiceStatusMessage : IBaseServiceMessage
    {
        ServiceStatus Status { get; set; }
    }

    public enum ServiceStatus
    {
        UNKNOWN = 0,
        Down = 1,
        Up = 2,
        Stop = 3,
        Start = 4,
        Logout = 5,
        Login = 6,
        Continue = 7,
        Pause = 8,
        Alive = 9
    }
}
