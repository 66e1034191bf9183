/*
 * Same shape as the over-temperature message: IU2HMessage plus one Temperature byte.
 */
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HChargerTempOkMessage : IU2HMessage
    {
        byte Temperature { get; }
    }
}
