namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    /// <summary>
    /// <para>Description      : The message to create a new unit in the system.
    /// When received, the world server checks the availability of the unit
    /// id in the system and either create the unit or reports a failure.
    /// </para>
    /// </summary>
    public interface IVehicleCreateMessage : IVehicleMessage
    {
        /// <summary>
        /// Gets the new unit data, which is about to be assigned to the
        /// new instance of the unit entity.
        /// </summary>
        IVehicleData Data { get; }
    }
}
