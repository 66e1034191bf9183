/*
 * Update variant that adds the previous user data. IEntityMessage is already inherited through
 * IUserMessage.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    public interface IUserUpdateMessage : IUserMessage, IEntityMessage
    {
        IUserData OldData { get; }        
    }
}
