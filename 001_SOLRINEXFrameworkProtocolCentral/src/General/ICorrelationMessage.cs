/*
 * Contract for any message that carries a settable string correlation identifier.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.General
{
    public interface ICorrelationMessage
    {
        string CorrelationId { get; set; }
    }
}
