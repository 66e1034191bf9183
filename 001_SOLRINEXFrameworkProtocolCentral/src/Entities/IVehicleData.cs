namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    /// <summary>
    /// <para>Description      : Vehicle entity data.</para>
    /// </summary>
    public interface IVehicleData
    {
        /// <summary>
        /// Identable ID of the vehicle.
        /// </summary>
        int ID { get; set; }

        /// <summary>
        /// Owner unit ID of the vehicle.
        /// </summary>
        int OU { get; set; }

        /// <summary>
        /// Name of the vehicle.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// VIN of the vehicle.
        /// </summary>
        string Vin { get; set; }

        /// <summary>
        /// Activity of the vehicle.
        /// </summary>
        bool Active { get; set; }

        /// <summary>
        /// Id of the unit preassigned to the car
        /// </summary>
        int UnitId { get; set; }

        /// <summary>
        /// Id of the driver preassigned to the car
        /// </summary>
        int DefaultDriverId { get; set; }
    }
}
