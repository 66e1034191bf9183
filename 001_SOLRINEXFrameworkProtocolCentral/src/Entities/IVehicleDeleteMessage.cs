namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    /// <summary>
    /// <para>Description      : Present information about removed vehicle.
    /// When received, the world server checks wether there is a 
    /// unit assigned to vehicle and remove it if there is such a unit.
    /// </para>
    /// </summary>
    public interface IVehicleDeleteMessage : IVehicleMessage
    {
        /// <summary>
        /// Gets the unit data updates
        /// </summary>
        IVehicleData Data { get; }
    }
}
