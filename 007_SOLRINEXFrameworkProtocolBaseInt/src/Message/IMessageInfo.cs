/*
 * Read-only message description: numeric id, name, and its message type's id and name.
 */
namespace SOLRINEX.Framework.Protocol.Base.Interface.Message
{
    public interface IMessageInfo
    {
        ushort  Id { get; }
        string Name { get; }
        int MessageTypeId{ get;}
        string MessageTypeName { get; }
      
    }
}
