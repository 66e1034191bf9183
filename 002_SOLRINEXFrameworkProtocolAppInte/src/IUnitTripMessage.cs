namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit
{
    /// <summary>
    /// Unit message tied to a trip; IsTripIdValid tells whether TripId names a real trip.
    /// </summary>
    public interface IUnitTripMessage : IUnitMessage
    {
        long TripId { get; }

        bool IsTripIdValid { get; }
    }
}
