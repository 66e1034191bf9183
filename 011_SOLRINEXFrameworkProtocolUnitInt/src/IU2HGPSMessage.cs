/*
 * Extends IU2HMessage with one GPSRMC string, exposed for reading only.
 */
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HGPSMessage : IU2HMessage
    {
        string GPSRMC { get; }
    }
}
