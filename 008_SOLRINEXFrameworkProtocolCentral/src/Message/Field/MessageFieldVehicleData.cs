/*
 * Wraps a vehicle record as a buffer-backed message field. Every constructor except the raw-buffer
 * one turns its values into bytes through VehicleData.GetBytes and stores them in the base buffer.
 * GetValue and SetValue convert between that buffer and VehicleData in the same way.
 */
using SOLRINEX.Framework.Protocol.Central.Messages.Entities;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities;

namespace SOLRINEX.Framework.Protocol.Central.Message.Field
{
    class MessageFieldVehicleData : SOLRINEX.Framework.Protocol.Base.Message.Field.MessageFieldBuffer
    {
        #region Constructors

        /// <summary>
        /// Delegates to the full constructor, so even an unnamed field holds serialized default
        /// VehicleData bytes (OU 0, empty name and VIN, inactive, unit and driver 0).
        /// </summary>
        public MessageFieldVehicleData(string fieldName) :
            this(fieldName, 0, "", "", false, 0, 0)
        {
        }

        public MessageFieldVehicleData(
            string fieldName,
            int ou,
            string name,
            string vin,
            bool active,
            int unitId,
            int defaultDriverId
            ) :
            base(fieldName, 227)
        {
            base.SetValue(new VehicleData()
            {
                Active = active,
                DefaultDriverId = defaultDriverId,
                Name = name,
                OU = ou,
                UnitId = unitId,
                Vin = vin
            }
            .GetBytes());
        }

        public MessageFieldVehicleData(string fieldName, byte[] buffer) :
            base(fieldName, buffer, 0)
        {
        }

        /// <summary>
        /// Reads every property of data before the base call, so data cannot be null.
        /// </summary>
        public MessageFieldVehicleData(string fieldName, IVehicleData data) :
            this(fieldName, data.OU, data.Name, data.Vin, data.Active, data.UnitId, data.DefaultDriverId)
        {
        }

        #endregion

        #region Rewritable base members

        public override object GetValue()
        {
            // Parses a fresh VehicleData from the current buffer on each call instead of caching
            // one.
            return new VehicleData(base.ToBuffer());
        }
        public void SetValue(IVehicleData data)
        {
            // Copies data into a VehicleData first, so any IVehicleData implementation is written
            // with VehicleData's byte layout.
            base.SetValue(new VehicleData(data).GetBytes());
        }
        #endregion
    }
}
