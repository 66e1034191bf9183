/*
 * Read-only view that adds one Temperature byte to IU2HMessage.
 */
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HChargerOverTempMessage : IU2HMessage
    {
        byte Temperature { get; }
    }
}
