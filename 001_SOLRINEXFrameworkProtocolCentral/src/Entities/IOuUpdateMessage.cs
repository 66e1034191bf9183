/*
 * IEntityMessage is already inherited through IOuMessage, so listing it again adds nothing.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    public interface IOuUpdateMessage : IOuMessage, IEntityMessage
    {
        IOuData OldData { get; }        
    }
}
