/*
 * Adds a settable UnsafeEventSource to the common unsafe-event fields.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface ISessionEventStartData : IUnsafeEventData
    {
        UnsafeEventSource Source { get; set; }
    }
}
