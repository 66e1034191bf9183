/*
 * Serializable holder for one VehicleData, which starts out as a new, empty instance.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities;
namespace SOLRINEX.Framework.Protocol.Central.Messages.Entities
{
	[System.Serializable]
	public class VehicleDataWrapper : IVehicleDataWrapper
	{
		private VehicleData _data;

		public VehicleDataWrapper()
		{
			_data = new VehicleData();
		}

		#region Implementation of IVehicleDataWrapper

		public IVehicleData Data
		{
			get { return _data; }
			// The as cast turns any IVehicleData that is not a VehicleData, or null, into null.
			set { _data = value as VehicleData; }
		}

		#endregion
	}
}
