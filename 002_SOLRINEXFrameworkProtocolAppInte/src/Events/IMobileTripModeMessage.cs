/*
 * Defines the byte-sized trip modes and a trip message that reports which mode applies.
 */
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// No explicit values are set, so Business is 0, Private is 1 and Passenger is 2; reordering
    /// the members changes the stored numbers.
    /// </summary>
    public enum TripModeType : byte
    {
        Business,
        Private,
        Passenger
    }

    public interface IMobileTripModeMessage : IUnitTripMessage
    {
        TripModeType TripMode { get; }
    }
}
