/*
 * Settable MessageIndex that every IBaseMessage carries through inheritance.
 */
namespace SOLRINEX.Framework.Protocol.Base.Interface.Message
{
    public interface IBulkMemberMessage
    {
        int MessageIndex { get; set; }
    }
}
