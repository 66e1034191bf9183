using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages
{	/// <summary>
/// U2H messages
/// </summary>
	public class U2HMessages {
		/// <summary>
		/// Message instance
		/// </summary>		
		public static readonly U2HMessages Messages = new U2HMessages();
		/// <summary>
		/// Command Id
		/// </summary>		
		private const byte CMD_ID_GENERIC = (byte)102;

		/// <summary>
		/// Message 'Ack'
		/// </summary>		
		public readonly IUnitMessageInfo Ack = new UnitMessageInfo(new U2HCommand("Ack", 1, (short)(8)/*BufferLength*/, false));
		/// <summary>
		/// Message 'Nak'
		/// </summary>		
		public readonly IUnitMessageInfo Nak = new UnitMessageInfo(new U2HCommand("Nak", 2, (short)(9)/*BufferLength*/, false));
		/// <summary>
		/// Message 'CalibAck'
		/// </summary>		
		public readonly IUnitMessageInfo CalibAck = new UnitMessageInfo(new U2HCommand("CalibAck", 3, (short)(5+2*sizeof(int))/*TargetUnitId*/, true));
		/// <summary>
		/// Message 'ReadResponse'
		/// </summary>		
		public readonly IUnitMessageInfo ReadResponse = new UnitMessageInfo(new U2HCommand("ReadResponse", 4, -1, false));
		/// <summary>
		/// Message 'GraphData'
		/// </summary>		
		public readonly IUnitMessageInfo GraphData = new UnitMessageInfo(new U2HCommand("GraphData", 5, (short)(11)/*BufferLength*/, false));
		/// <summary>
		/// Message 'Reconnect'
		/// </summary>		
		public readonly IUnitMessageInfo Reconnect = new UnitMessageInfo(new U2HCommand("Reconnect", 7, (short)(7)/*BufferLength*/, true));
		/// <summary>
		/// Message 'Reset'
		/// </summary>		
		public readonly IUnitMessageInfo Reset = new UnitMessageInfo(new U2HCommand("Reset", 8, (short)(8)/*BufferLength*/, true));
		/// <summary>
		/// Message 'Maneuver'
		/// </summary>		
		public readonly IUnitMessageInfo Maneuver = new UnitMessageInfo(new U2HCommand("Maneuver", 9, (short)(25)/*BufferLength*/, true));
		/// <summary>
		/// Message 'SSNBias'
		/// </summary>		
		public readonly IUnitMessageInfo SSNBias = new UnitMessageInfo(new U2HCommand("SSNBias", 16, (short)(15)/*BufferLength*/, true));
		/// <summary>
		/// Message 'TreeNode'
		/// </summary>		
		public readonly IUnitMessageInfo TreeNode = new UnitMessageInfo(new U2HCommand("TreeNode", 11, (short)(1+sizeof(uint))/*UnitId*/, false));
		/// <summary>
		/// Message 'StartInstallation'
		/// </summary>		
		public readonly IUnitMessageInfo StartInstallation = new UnitMessageInfo(new U2HCommand("StartInstallation", 13, (short)(2)/*BufferLength*/, true));
		/// <summary>
		/// Message 'EndInstallation'
		/// </summary>		
		public readonly IUnitMessageInfo EndInstallation = new UnitMessageInfo(new U2HCommand("EndInstallation", 14, (short)(2)/*BufferLength*/, true));
		/// <summary>
		/// Message 'CalibPoints'
		/// </summary>		
		public readonly IUnitMessageInfo CalibPoints = new UnitMessageInfo(new U2HCommand("CalibPoints", 19, (short)(-1)/*BufferLength*/, true));
		/// <summary>
		/// Message 'BinaryGPS'
		/// </summary>		
		public readonly IUnitMessageInfo BinaryGPS = new UnitMessageInfo(new U2HCommand("BinaryGPS", 21, (short)(19)/*BufferLength*/, true));
		/// <summary>
		/// Message 'TamperingUnit'
		/// </summary>		
		public readonly IUnitMessageInfo TamperingUnit = new UnitMessageInfo(new U2HCommand("TamperingUnit", 25, (short)(8)/*BufferLength*/, true));
		/// <summary>
		/// Message 'ConfigurationChanged'
		/// </summary>		
		public readonly IUnitMessageInfo ConfigurationChanged = new UnitMessageInfo(new U2HCommand("ConfigurationChanged", 68, (short)(-1)/*BufferLength*/, true));
		/// <summary>
		/// Message 'GenericCommand'
		/// </summary>		
		public readonly IUnitMessageInfo GenericCommand = new UnitMessageInfo(new U2HGenericCommand("GenericCommand", CMD_ID_GENERIC, 0, U2HGenericCommandStructureType.NONE, false));
		/// <summary>
		/// Message 'FirmwareParams'
		/// </summary>		
		public readonly IUnitMessageInfo FirmwareParams = new UnitMessageInfo(new U2HGenericCommand("FirmwareParams", CMD_ID_GENERIC, 21, U2HGenericCommandStructureType.FirmwareParams, true));
		/// <summary>
		/// Message 'DriverKey'
		/// </summary>		
		public readonly IUnitMessageInfo DriverKey = new UnitMessageInfo(new U2HGenericCommand("DriverKey", CMD_ID_GENERIC, 25, U2HGenericCommandStructureType.DriverKey, true));
		/// <summary>
		/// Message 'Ignition'
		/// </summary>		
		public readonly IUnitMessageInfo Ignition = new UnitMessageInfo(new U2HGenericCommand("Ignition", CMD_ID_GENERIC, 26, U2HGenericCommandStructureType.Ignition, true));
		/// <summary>
		/// Message 'RFID'
		/// </summary>		
		public readonly IUnitMessageInfo RFID = new UnitMessageInfo(new U2HGenericCommand("RFID", CMD_ID_GENERIC, 27, U2HGenericCommandStructureType.RFID, true));
		/// <summary>
		/// Message 'RegisterUnitIMEI'
		/// </summary>		
		public readonly IUnitMessageInfo RegisterUnitIMEI = new UnitMessageInfo(new U2HCommand("RegisterUnitIMEI", 112, (short)(-1)/*BufferLength*/, true));
		/// <summary>
		/// Message 'LogDebug'
		/// </summary>		
		public readonly IUnitMessageInfo LogDebug = new UnitMessageInfo(new U2HCommand("LogDebug", 113, (short)(-1)/*BufferLength*/, true));
		/// <summary>
		/// Message 'WriteAck'
		/// </summary>		
		public readonly IUnitMessageInfo WriteAck = new UnitMessageInfo(new U2HCommand("WriteAck", 53, (short)(15)/*BufferLength*/, false));
		/// <summary>
		/// Message 'PostedSpeed'
		/// </summary>		
		public readonly IUnitMessageInfo PostedSpeed = new UnitMessageInfo(new U2HCommand("PostedSpeed", 137, (short)(72)/*BufferLength*/, true));
		/// <summary>
		/// Message 'SessionStatistics'
		/// </summary>		
		public readonly IUnitMessageInfo SessionStatistics = new UnitMessageInfo(new U2HCommand("SessionStatistics", 48, (short)(27)/*BufferLength*/, true));
		/// <summary>
		/// Message 'MatrixPoints'
		/// </summary>		
		public readonly IUnitMessageInfo MatrixPoints = new UnitMessageInfo(new U2HCommand("MatrixPoints", 52, (short)(28)/*BufferLength*/, true));
		// No v6 file gives the ids below: AggregatedGPS and PostedSpeedExtended take v5's (144, 164),
		// the rest are picked (README). -1: the message sizes itself; ManeuverEx and MnvLandmarkSpeed
		// are sized by their fields (README).
		/// <summary>
		/// Message 'AggregatedGPS'
		/// </summary>		
		public readonly IUnitMessageInfo AggregatedGPS = new UnitMessageInfo(new U2HCommand("AggregatedGPS", 144, -1, true));
		/// <summary>
		/// Message 'BeaconBatteryLevel'
		/// </summary>		
		public readonly IUnitMessageInfo BeaconBatteryLevel = new UnitMessageInfo(new U2HCommand("BeaconBatteryLevel", 169, -1, true));
		/// <summary>
		/// Message 'MobileMonitoring'
		/// </summary>		
		public readonly IUnitMessageInfo MobileMonitoring = new UnitMessageInfo(new U2HCommand("MobileMonitoring", 170, -1, true));
		/// <summary>
		/// Message 'MobileTampering'
		/// </summary>		
		public readonly IUnitMessageInfo MobileTampering = new UnitMessageInfo(new U2HCommand("MobileTampering", 171, -1, true));
		/// <summary>
		/// Message 'MobileTamperingEx'
		/// </summary>		
		public readonly IUnitMessageInfo MobileTamperingEx = new UnitMessageInfo(new U2HCommand("MobileTamperingEx", 172, -1, true));
		/// <summary>
		/// Message 'MobileTripModeType'
		/// </summary>		
		public readonly IUnitMessageInfo MobileTripModeType = new UnitMessageInfo(new U2HCommand("MobileTripModeType", 173, -1, true));
		/// <summary>
		/// Message 'RestAlertDrivingMessage'
		/// </summary>		
		public readonly IUnitMessageInfo RestAlertDrivingMessage = new UnitMessageInfo(new U2HCommand("RestAlertDrivingMessage", 174, -1, true));
		/// <summary>
		/// Message 'RestAlertPeriodMessage'
		/// </summary>		
		public readonly IUnitMessageInfo RestAlertPeriodMessage = new UnitMessageInfo(new U2HCommand("RestAlertPeriodMessage", 175, -1, true));
		/// <summary>
		/// Message 'PostedSpeedExtended'
		/// </summary>		
		public readonly IUnitMessageInfo PostedSpeedExtended = new UnitMessageInfo(new U2HCommand("PostedSpeedExtended", 164, -1, true));
		/// <summary>
		/// Message 'ManeuverEx'
		/// </summary>		
		public readonly IUnitMessageInfo ManeuverEx = new UnitMessageInfo(new U2HCommand("ManeuverEx", 176, (short)(31)/*BufferLength*/, true));
		/// <summary>
		/// Message 'MnvLandmarkSpeed'
		/// </summary>		
		public readonly IUnitMessageInfo MnvLandmarkSpeed = new UnitMessageInfo(new U2HCommand("MnvLandmarkSpeed", 177, (short)(89)/*BufferLength*/, true));

		/// <summary>
		/// Private C'tor
		/// </summary>
		private U2HMessages() {
		}
		
	}
}
