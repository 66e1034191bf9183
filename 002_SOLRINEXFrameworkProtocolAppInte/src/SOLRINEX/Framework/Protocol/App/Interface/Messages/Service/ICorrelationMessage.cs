/*
 * Settable correlation id string, shared by every message and data type that implements this
 * interface.
 */
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Service
{
    public interface ICorrelationMessage
    {
        string CorrelationId { get; set; }
    }
}
