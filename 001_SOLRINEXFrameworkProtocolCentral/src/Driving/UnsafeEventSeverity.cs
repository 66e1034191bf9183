/*
 * Three-level severity as a byte. Green is 0, so it is the default value.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public enum UnsafeEventSeverity : byte
    {
        Green = 0,
        Yellow = 1,
        Red = 2
    }
}
