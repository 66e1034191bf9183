/*
 * Entity message that exposes the organizational unit's data.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    public interface IOuMessage : IEntityMessage
    {
        IOuData OuData { get; }
    }
}
