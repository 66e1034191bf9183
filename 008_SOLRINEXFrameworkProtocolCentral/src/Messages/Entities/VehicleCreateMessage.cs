/*
 * Builds the vehicle-add message by passing the type name and id of Vehicle.Add to
 * VehicleDataMessage. The parameterless constructor starts with RootOU 0, and the buffer
 * constructor parses RootOU and the vehicle data from bytes.
 */
#region Using Directives

using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities;

#endregion

namespace SOLRINEX.Framework.Protocol.Central.Messages.Entities
{
    public class VehicleCreateMessage : VehicleDataMessage, IVehicleCreateMessage
    {
        public VehicleCreateMessage() : this(0)
        {
        }

        public VehicleCreateMessage(int rootOU)
            : base(Vehicle.Add.MessageTypeName, Vehicle.Add.MessageTypeId, rootOU)
        {
        }

        public VehicleCreateMessage(byte[] bytarMsgBuffer)
            : base(Vehicle.Add.MessageTypeName, Vehicle.Add.MessageTypeId, bytarMsgBuffer)
        {
        }
    }
}
