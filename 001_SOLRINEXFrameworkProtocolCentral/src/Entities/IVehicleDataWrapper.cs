/*
 * Wrappers for vehicle data. The update form also carries the previous IVehicleData beside the new
 * one.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    public interface IVehicleDataWrapper
    {
        IVehicleData Data { get; set; }
    }

    public interface IVehicleUpdateDataWrapper : IVehicleDataWrapper
    {
        IVehicleData OldData { get; set; }
    }
}
