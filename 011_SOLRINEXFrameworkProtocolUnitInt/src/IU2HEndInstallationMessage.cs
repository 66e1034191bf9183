/*
 * Extends IU2HMessage with a single Status byte, exposed for reading only.
 */
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HEndInstallationMessage : IU2HMessage
    {
        byte Status { get; }
    }
}
