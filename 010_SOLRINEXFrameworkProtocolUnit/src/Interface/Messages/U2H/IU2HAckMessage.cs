/*
 * Marker interface for unit-to-host acknowledgements; it adds nothing to IU2HMessage.
 */
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HAckMessage : IU2HMessage
    {
    }
}
