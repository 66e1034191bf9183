/*
 * Holds the catalogue of unit-to-host message descriptors, each built from a name, a command id, a
 * data length, a plain-command flag and, for some entries, a message type or a generic structure
 * type. The private constructor and the static Messages instance give one shared object, so
 * entries are reached as U2HMessages.Messages.Ack and the like, which is how U2HAckMessage gets
 * its command. Command ids are not unique keys: the generic entries share one id and are told
 * apart by structure type, and three entries share id 16 and are told apart by message type. Entry
 * names feed code such as XML element names, so the strings themselves matter.
 */
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Commands;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages
{
	public class U2HMessages
	{
		/// <summary>
		/// Private, so code outside the class cannot build a second catalogue and goes through
		/// Messages.
		/// </summary>
		private U2HMessages() {}

		/// <summary>
		/// Created by the static initializer, which runs the field initializers below for this
		/// single instance; a class that caches an entry in its own static field, like
		/// U2HAckMessage, reads it from here.
		/// </summary>
		public static readonly U2HMessages Messages = new U2HMessages();

        /// <summary>
        /// Shared id of the generic commands below; the structType argument, not the id, separates
        /// them.
        /// </summary>
        private const byte CMD_ID_GENERIC = 0x66;

		/// <summary>
        /// Ack
		/// </summary>
		public readonly IUnitMessageInfo Ack =
			new UnitMessageInfo(new U2HCommand("Ack", 1, 
				dataLength: 8, isPlainCommand: false));
		/// <summary>
		/// Nak
		/// </summary>
		public readonly IUnitMessageInfo Nak =
			new UnitMessageInfo(new U2HCommand("Nak", 2,
				dataLength: 9, isPlainCommand: false));
		/// <summary>
		/// CalibAck
		/// </summary>
		public readonly IUnitMessageInfo CalibAck =
			new UnitMessageInfo(new U2HCommand("CalibAck", 3, 
				dataLength: 13, isPlainCommand: true));
		/// <summary>
		/// ReadResponse passes dataLength -1, unlike the fixed counts on most entries; a class
		/// built on U2HAbstractDataMessage that uses such an entry puts cmd.DataLength into its
		/// length field.
		/// </summary>
		public readonly IUnitMessageInfo ReadResponse =
			new UnitMessageInfo(new U2HCommand("ReadResponse", 4,
				dataLength: -1, isPlainCommand: false));
		public readonly IUnitMessageInfo GraphData =
			new UnitMessageInfo(new U2HCommand("GraphData", 5,
				dataLength: 11, isPlainCommand: false));
		public readonly IUnitMessageInfo Dallas =
			new UnitMessageInfo(new U2HCommand("Dallas", 6,
				dataLength: 15, isPlainCommand: true));

		public readonly IUnitMessageInfo Reconnect =
			new UnitMessageInfo(new U2HCommand("Reconnect", 7,
				dataLength: 7, isPlainCommand: true));

		public readonly IUnitMessageInfo Reset =
			new UnitMessageInfo(new U2HCommand("Reset", 8,
				dataLength: 8, isPlainCommand: true));

		public readonly IUnitMessageInfo Maneuver =
			new UnitMessageInfo(new U2HCommand("Maneuver", 9,
				dataLength: 25, isPlainCommand: true));

        /// <summary>
        /// SSNBias, SSNBias2 and VoltageCalibDebug all use id 16 with message types 0, 1 and 2, and
        /// their data lengths are 15, 13 and 15, so picking among them by id alone is ambiguous.
        /// </summary>
        public readonly IUnitMessageInfo SSNBias =
            new UnitMessageInfo(new U2HCommand("SSNBias", 16,
                dataLength: 15, isPlainCommand: true, messageType:0));
        /// <summary>
        /// Has the same name string as SSNBias, so a lookup or XML element keyed on Name cannot
        /// tell the two apart; only the field and the message type differ.
        /// </summary>
        public readonly IUnitMessageInfo SSNBias2 =
            new UnitMessageInfo(new U2HCommand("SSNBias", 16,
                dataLength: 13, isPlainCommand: true, messageType: 1));
        public readonly IUnitMessageInfo VoltageCalibDebug =
            new UnitMessageInfo(new U2HCommand("VoltageCalibDebug", 16,
                dataLength: 15, isPlainCommand: true, messageType: 2));
        
		public readonly IUnitMessageInfo TreeNode =
			new UnitMessageInfo(new U2HCommand("TreeNode", 11,
				dataLength: 5, isPlainCommand: false));
		public readonly IUnitMessageInfo StartInstallation =
			new UnitMessageInfo(new U2HCommand("StartInstallation", 13,
				dataLength: 2, isPlainCommand: true));
		public readonly IUnitMessageInfo EndInstallation =
			new UnitMessageInfo(new U2HCommand("EndInstallation", 14,
				dataLength: 2, isPlainCommand: true));
        /// <summary>
        /// EndInstallationEx takes id 10, so the entries are not in id order; UnitHealth, with id
        /// 17, likewise sits further down.
        /// </summary>
        public readonly IUnitMessageInfo EndInstallationEx =
            new UnitMessageInfo(new U2HCommand("EndInstallationEx", 10,
                dataLength: 17, isPlainCommand: true));

        public readonly IUnitMessageInfo SystemState =
            new UnitMessageInfo(new U2HCommand("SystemState", 15,
                dataLength: 2, isPlainCommand: false));

		public readonly IUnitMessageInfo FactoryStatus =
			new UnitMessageInfo(new U2HCommand("FactoryStatus", 18,
				dataLength: 3, isPlainCommand: false));
		public readonly IUnitMessageInfo CalibPoints =
			new UnitMessageInfo(new U2HCommand("CalibPoints", 19,
                dataLength: -1, isPlainCommand: true));
		public readonly IUnitMessageInfo GetRTC =
			new UnitMessageInfo(new U2HCommand("GetRTC", 20,
				dataLength: 7, isPlainCommand: false));
		public readonly IUnitMessageInfo ReadyToFlash =
			new UnitMessageInfo(new U2HCommand("ReadyToFlash", 22,
				dataLength: 7, isPlainCommand: true));
		public readonly IUnitMessageInfo DisconnectPower =
			new UnitMessageInfo(new U2HCommand("DisconnectPower", 23,
				dataLength: 7, isPlainCommand: true));
		public readonly IUnitMessageInfo ReconnectPower =
			new UnitMessageInfo(new U2HCommand("ReconnectPower", 24,
				dataLength: 7, isPlainCommand: true));
		public readonly IUnitMessageInfo TamperingUnit =
			new UnitMessageInfo(new U2HCommand("TamperingUnit", 25,
				dataLength: 8, isPlainCommand: true));
		public readonly IUnitMessageInfo PostProblem =
			new UnitMessageInfo(new U2HCommand("PostProblem", 32,
				dataLength: 2, isPlainCommand: true));
		public readonly IUnitMessageInfo BatteryUnder25 =
			new UnitMessageInfo(new U2HCommand("BatteryUnder25", 33,
				dataLength: 7, isPlainCommand: true));
		public readonly IUnitMessageInfo BatteryUnder4 =
			new UnitMessageInfo(new U2HCommand("BatteryUnder4", 34,
				dataLength: 7, isPlainCommand: true));
		/// <summary>
		/// The six temperature entries, ids 36 to 41, come in over-temperature and ok pairs, and
		/// each carries dataLength 8.
		/// </summary>
		public readonly IUnitMessageInfo ChargerOverTemp =
			new UnitMessageInfo(new U2HCommand("ChargerOverTemp", 36,
				dataLength: 8, isPlainCommand: true));
		public readonly IUnitMessageInfo ChargerTempOk =
			new UnitMessageInfo(new U2HCommand("ChargerTempOk", 37,
				dataLength: 8, isPlainCommand: true));
		public readonly IUnitMessageInfo ModemOverTemp =
			new UnitMessageInfo(new U2HCommand("ModemOverTemp", 38,
				dataLength: 8, isPlainCommand: true));
		public readonly IUnitMessageInfo ModemTempOk =
			new UnitMessageInfo(new U2HCommand("ModemTempOk", 39,
				dataLength: 8, isPlainCommand: true));
		public readonly IUnitMessageInfo UnitOverTemp =
			new UnitMessageInfo(new U2HCommand("UnitOverTemp", 40,
				dataLength: 8, isPlainCommand: true));
		public readonly IUnitMessageInfo UnitTempOk =
			new UnitMessageInfo(new U2HCommand("UnitTempOk", 41,
				dataLength: 8, isPlainCommand: true));
		public readonly IUnitMessageInfo SessionStatistics =
			new UnitMessageInfo(new U2HCommand("SessionStatistics", 48,
				dataLength: 27, isPlainCommand: true));
		public readonly IUnitMessageInfo ButtonPressed =
			new UnitMessageInfo(new U2HCommand("ButtonPressed", 50,
				dataLength: 2, isPlainCommand: true));
		public readonly IUnitMessageInfo MatrixPoints =
			new UnitMessageInfo(new U2HCommand("MatrixPoints", 52,
				dataLength: 28, isPlainCommand: true));
		public readonly IUnitMessageInfo WriteAck =
			new UnitMessageInfo(new U2HCommand("WriteAck", 53,
				dataLength: 15, isPlainCommand: false));
		public readonly IUnitMessageInfo ConfigurationChanged =
			new UnitMessageInfo(new U2HCommand("ConfigurationChanged", 68,
				dataLength: -1, isPlainCommand: true));
		/// <summary>
		/// The base generic entry has dataLength 0 and structure type NONE, and its plain flag is
		/// false, unlike the four typed generic entries that follow.
		/// </summary>
		public readonly IUnitMessageInfo GenericCommand =
			new UnitMessageInfo(new U2HGenericCommand("GenericCommand", CMD_ID_GENERIC,
				dataLength: 0,
				structType: U2HGenericCommandStructureType.NONE,
				isPlainCommand: false));
		/// <summary>
		/// FirmwareParams, DriverKey, Ignition and RFID reuse CMD_ID_GENERIC, so their structure
		/// types and their lengths of 21, 25, 26 and 27 are what distinguish them.
		/// </summary>
		public readonly IUnitMessageInfo FirmwareParams =
			new UnitMessageInfo(new U2HGenericCommand("FirmwareParams", CMD_ID_GENERIC,
				dataLength: 21,
				structType:U2HGenericCommandStructureType.FirmwareParams,
				isPlainCommand: true));
		public readonly IUnitMessageInfo DriverKey =
			new UnitMessageInfo(new U2HGenericCommand("DriverKey", CMD_ID_GENERIC,
				dataLength: 25,
				structType: U2HGenericCommandStructureType.DriverKey,
				isPlainCommand: true));
		public readonly IUnitMessageInfo Ignition =
			new UnitMessageInfo(new U2HGenericCommand("Ignition", CMD_ID_GENERIC,
				dataLength: 26,
				structType: U2HGenericCommandStructureType.Ignition,
				isPlainCommand: true));
		public readonly IUnitMessageInfo RFID =
			new UnitMessageInfo(new U2HGenericCommand("RFID", CMD_ID_GENERIC,
				dataLength: 27,
				structType: U2HGenericCommandStructureType.RFID,
				isPlainCommand: true));
		/// <summary>
		/// LogDebug uses id 113, far from the low ids around it, and like ECMData at 119 it passes
		/// dataLength -1.
		/// </summary>
		public readonly IUnitMessageInfo LogDebug =
			new UnitMessageInfo(new U2HCommand("LogDebug", 113,
				dataLength: -1, isPlainCommand: true));

		public readonly IUnitMessageInfo UnitHealth =
			new UnitMessageInfo(new U2HCommand("UnitHealth", 17,
				dataLength: 18, isPlainCommand: true));
		/// <summary>
		/// The name string is ECMData while the field is EcmData, so code that matches by name must
		/// use the string.
		/// </summary>
		public readonly IUnitMessageInfo EcmData =
			new UnitMessageInfo(new U2HCommand("ECMData", 119,
				dataLength: -1, isPlainCommand: true));

		/// <summary>
		/// NoSeatbeltStart and NoSeatbelt, and BackingStart and Backing, are pairs with adjacent
		/// ids (128 and 129, 131 and 132), and in each pair the start entry has the shorter data
		/// length.
		/// </summary>
		public readonly IUnitMessageInfo NoSeatbeltStart =
			new UnitMessageInfo(new U2HCommand("NoSeatbeltStart", 128,
				dataLength: 33, isPlainCommand: true));
		public readonly IUnitMessageInfo NoSeatbelt =
			new UnitMessageInfo(new U2HCommand("NoSeatbelt", 129,
				dataLength: 71, isPlainCommand: true));
		public readonly IUnitMessageInfo BackingStart =
			new UnitMessageInfo(new U2HCommand("BackingStart", 131,
				dataLength: 35, isPlainCommand: true));
		public readonly IUnitMessageInfo Backing =
			new UnitMessageInfo(new U2HCommand("Backing", 132,
				dataLength: 73, isPlainCommand: true));
		public readonly IUnitMessageInfo EcmIgnition =
			new UnitMessageInfo(new U2HCommand("EcmIgnition", 133,
				dataLength: -1, isPlainCommand: true));
		public readonly IUnitMessageInfo TripStart =
			new UnitMessageInfo(new U2HCommand("TripStart", 134,
				dataLength: -1, isPlainCommand: true));
		public readonly IUnitMessageInfo TripEnd =
			new UnitMessageInfo(new U2HCommand("TripEnd", 135,
				dataLength: -1, isPlainCommand: true));
		/// <summary>
		/// Here too the name, RFNodeHealth, differs in case from the field RfNodeHealth.
		/// </summary>
		public readonly IUnitMessageInfo RfNodeHealth =
			new UnitMessageInfo(new U2HCommand("RFNodeHealth", 136,
				dataLength: -1, isPlainCommand: true));
		public readonly IUnitMessageInfo PostedSpeed =
			new UnitMessageInfo(new U2HCommand("PostedSpeed", 137,
				dataLength: 72, isPlainCommand: true));
		public readonly IUnitMessageInfo RfNetDiagnostics =
			new UnitMessageInfo(new U2HCommand("RfNetDiagnostics", 138,
				dataLength: -1, isPlainCommand: true));

		/// <summary>
		/// The five ME entries take consecutive ids 139 to 143; the last three share dataLength 33.
		/// </summary>
		public readonly IUnitMessageInfo MEHeadway =
			new UnitMessageInfo(new U2HCommand("MEHeadway", 139,
				dataLength: 58, isPlainCommand: true));
		public readonly IUnitMessageInfo MELaneDeparture =
			new UnitMessageInfo(new U2HCommand("MELaneDeparture", 140,
				dataLength: 34, isPlainCommand: true));
		public readonly IUnitMessageInfo MEForwardCollision =
			new UnitMessageInfo(new U2HCommand("MEForwardCollision", 141,
				dataLength: 33, isPlainCommand: true));
		public readonly IUnitMessageInfo METampering =
			new UnitMessageInfo(new U2HCommand("METampering", 142,
				dataLength: 33, isPlainCommand: true));
		public readonly IUnitMessageInfo MEPedestrianCollision =
			new UnitMessageInfo(new U2HCommand("MEPedestrianCollision", 143,
				dataLength: 33, isPlainCommand: true));

        public readonly IUnitMessageInfo BinaryGPSAggr =
            new UnitMessageInfo(new U2HCommand("BinaryGPSAggr", 144,
                dataLength: 29, isPlainCommand: true));
        // No v5.7 file gives its id: v5's table's (README).
        public readonly IUnitMessageInfo PostedSpeedExtended =
            new UnitMessageInfo(new U2HCommand("PostedSpeedExtended", 164,
                dataLength: -1, isPlainCommand: true));
	}
}
