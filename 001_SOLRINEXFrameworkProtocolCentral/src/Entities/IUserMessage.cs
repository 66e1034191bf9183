/*
 * Entity message that exposes the user's data.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    public interface IUserMessage : IEntityMessage
    {
        IUserData UserData { get; }
    }
}
