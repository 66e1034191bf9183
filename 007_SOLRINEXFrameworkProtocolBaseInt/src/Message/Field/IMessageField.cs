/*
 * Named message field whose value is read as object, set from bytes and written back to bytes.
 */
namespace SOLRINEX.Framework.Protocol.Base.Interface.Message.Field
{
    public interface IMessageField
    {
        string Name { get;}
        int Size { get; }

        object GetValue();
        void SetValue(byte[] byarrValue);
        byte[] ToBuffer();
    }
}
