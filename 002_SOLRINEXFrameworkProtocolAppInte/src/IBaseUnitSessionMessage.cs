/*
 * Adds a 64-bit trip id to unit messages; the GPS, manoeuvre, trip and session-statistics
 * contracts derive from it.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit
{
    public interface IBaseUnitSessionMessage : IUnitMessage
    {
        long TripId { get; }
    }
}
