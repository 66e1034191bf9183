/*
 * Extends IU2HMessage with a single SimId string, exposed for reading only.
 */
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HCimiIdMessage : IU2HMessage
    {
        string SimId { get; }
    }
}
