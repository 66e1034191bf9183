/*
 * Byte-sized enum for how a driver key is marked: not at all, marked as the last message, or
 * marked.
 */
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    public enum DriverKeyMark : byte
    {
        None = 0,
        MarkedAsLastMessage = 1,
        Marked = 2
    }
}
