/*
 * Unsafe-event data for these sources. Here Source is get-only, together with visibility and
 * device-number bytes.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IMobilEyeEventData : IUnsafeEventData
    {
        UnsafeEventSource Source { get; }
        byte MELowVisibility { get; }
        byte MEDeviceNumber { get; }
    }
}
