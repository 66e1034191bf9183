namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    /// <summary>
    /// <para>Description      : Present information about updated vehicle.
    /// When received, the world server checks wether there is a 
    /// unit assigned to vehicle, delete assigned to unit vehicle and assign updated vehicle ot this
    /// unit.
    /// </para>
    /// </summary>
    public interface IVehicleUpdateMessage : IVehicleMessage
    {
        /// <summary>
        /// Gets the old unit data.
        /// </summary>
        IVehicleData OldData { get; }

        /// <summary>
        /// Gets the new unit data, which is about to be assigned to the
        /// existing instance of the vehicle entity.
        /// </summary>
        IVehicleData NewData { get; }
    }
}
