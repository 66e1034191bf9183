/*
 * Origin of an event as a byte. No member is 0, so default(UnsafeEventSource) has no name.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public enum UnsafeEventSource : byte
    {
        ECM = 1,
        Sensor = 2,
        Unit = 3,
        MobilEye = 4
    }
}
