/*
 * Table of unit-to-host command descriptors: each public field wraps a U2HCommand or a
 * U2HGenericCommand, giving a name, a numeric id, a further number and a flag, in a
 * UnitMessageInfo. The fields are instance members of the single object in the static Messages
 * field, and the private constructor prevents any other instance. Message classes take their
 * command from here, as U2HAckMessage does with Messages.Ack.Command, then use its Id for the
 * command field, its DataLength for the length field and its Name as their XML element name.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages {
    public class U2HMessages {
        /// <summary>
        /// Every U2HGenericCommand entry shares this id, 0x66 or 102 in decimal, and the entries
        /// differ by their structure type and the number after the id, so the command field of such
        /// a message does not tell them apart on its own.
        /// </summary>
        private const byte CMD_ID_GENERIC = 0x66;

        /// <summary>
        /// An instance field that is read through Messages, like the entries; every entry in this
        /// table is a unit-to-host command.
        /// </summary>
        public readonly MessageDirection DIRECTION = MessageDirection.UNIT_TO_HOST;

        /// <summary>
        /// Used by U2HAckMessage. BaseU2HMessage.ReadXml parses the command id with Byte.Parse, so
        /// ids here must stay between 0 and 255 to round-trip through XML; every id in this table
        /// does.
        /// </summary>
        public readonly IUnitMessageInfo Ack = new UnitMessageInfo(
                new U2HCommand("Ack", 1, 8, false));
        public readonly IUnitMessageInfo Nak = new UnitMessageInfo(
                new U2HCommand("Nak", 2, 9, false) );
        public readonly IUnitMessageInfo CalibAck = new UnitMessageInfo(
                new U2HCommand("CalibAck", 3, 13, true) );
        public readonly IUnitMessageInfo ReadResponse = new UnitMessageInfo(
                new U2HCommand("ReadResponse", 4, -1, false) );
        public readonly IUnitMessageInfo GraphData = new UnitMessageInfo(
                new U2HCommand("GraphData", 5, 11, false) );
        public readonly IUnitMessageInfo Dallas = new UnitMessageInfo(
                new U2HCommand("Dallas", 6, 15, true) );
        public readonly IUnitMessageInfo Reconnect = new UnitMessageInfo(
                new U2HCommand("Reconnect", 7, 7, true) );
        public readonly IUnitMessageInfo Reset = new UnitMessageInfo(
                new U2HCommand("Reset", 8, 8, true) );
        /// <summary>
        /// 0x19 is 25 in decimal. Apart from the generic id and GenericCommand's 0x0, this is the
        /// only number in the table written in hex.
        /// </summary>
        public readonly IUnitMessageInfo Maneuver = new UnitMessageInfo(
                new U2HCommand("Maneuver", 9, 0x19, true) );
        public readonly IUnitMessageInfo SSNBias = new UnitMessageInfo(
                new U2HCommand("SSNBias", 16, 15, true) );
        /// <summary>
        /// Carries the same name string and id 16 as SSNBias, and differs from it only in the
        /// number that follows, 13 against 15.
        /// </summary>
        public readonly IUnitMessageInfo SSNBias2 = new UnitMessageInfo(
                new U2HCommand("SSNBias", 16, 13, true) );

        public readonly IUnitMessageInfo GPS = new UnitMessageInfo(
                new U2HCommand("GPS", 12, -1, true) );

        public readonly IUnitMessageInfo StartInstallation = new UnitMessageInfo(
                new U2HCommand("StartInstallation", 13, 2, true) );
        public readonly IUnitMessageInfo EndInstallation = new UnitMessageInfo(
                new U2HCommand("EndInstallation", 14, 2, true) );
        public readonly IUnitMessageInfo SystemState = new UnitMessageInfo(
                new U2HCommand("SystemState", 15, 2, false) );
        public readonly IUnitMessageInfo FactoryStatus = new UnitMessageInfo(
                new U2HCommand("FactoryStatus", 18, 3, false) );
        public readonly IUnitMessageInfo CalibPoints = new UnitMessageInfo(
                new U2HCommand("CalibPoints", 19, -1, true) );
        public readonly IUnitMessageInfo GetRTC = new UnitMessageInfo(
                new U2HCommand("GetRTC", 20, 7, true) );
        public readonly IUnitMessageInfo ReadyToFlash = new UnitMessageInfo(
                new U2HCommand("ReadyToFlash", 22, 7, true) );
        public readonly IUnitMessageInfo DisconnectPower = new UnitMessageInfo(
                new U2HCommand("DisconnectPower", 23, 7, true) );
        public readonly IUnitMessageInfo ReconnectPower = new UnitMessageInfo(
                new U2HCommand("ReconnectPower", 24, 7, true) );
        public readonly IUnitMessageInfo TamperingUnit = new UnitMessageInfo(
                new U2HCommand("TamperingUnit", 25, 8, true) );
        public readonly IUnitMessageInfo PostProblem = new UnitMessageInfo(
                new U2HCommand("PostProblem", 32, 2, true) );
        /// <summary>
        /// Read by U2HBatteryUnder25Message, which puts this command's DataLength into its length
        /// field and writes its Name, BatteryUnder25, as an XML element name, so renaming the
        /// string changes that XML.
        /// </summary>
        public readonly IUnitMessageInfo BatteryUnder25 = new UnitMessageInfo(
                new U2HCommand("BatteryUnder25", 33, 7, true) );
        /// <summary>
        /// Used in the same way by U2HBatteryUnder4Message for its length field and its XML element
        /// name.
        /// </summary>
        public readonly IUnitMessageInfo BatteryUnder4 = new UnitMessageInfo(
                new U2HCommand("BatteryUnder4", 34, 7, true) );
        public readonly IUnitMessageInfo ChargerOverTemp = new UnitMessageInfo(
                new U2HCommand("ChargerOverTemp", 36, 8, true) );
        public readonly IUnitMessageInfo ChargerTempOk = new UnitMessageInfo(
                new U2HCommand("ChargerTempOk", 37, 8, true) );
        public readonly IUnitMessageInfo ModemOverTemp = new UnitMessageInfo(
                new U2HCommand("ModemOverTemp", 38, 8, true) );
        public readonly IUnitMessageInfo ModemTempOk = new UnitMessageInfo(
                new U2HCommand("ModemTempOk", 39, 8, true) );
        public readonly IUnitMessageInfo UnitOverTemp = new UnitMessageInfo(
                new U2HCommand("UnitOverTemp", 40, 8, true) );
        public readonly IUnitMessageInfo UnitTempOk = new UnitMessageInfo(
                new U2HCommand("UnitTempOk", 41, 8, true) );

        public readonly IUnitMessageInfo SessionStatistics = new UnitMessageInfo(
                new U2HCommand("SessionStatistics", 48, 27, true) );

        public readonly IUnitMessageInfo MatrixPoints = new UnitMessageInfo(
                new U2HCommand("MatrixPoints", 52, 28, true) );
        public readonly IUnitMessageInfo WriteAck = new UnitMessageInfo(
                new U2HCommand("WriteAck", 53, 15, false) );

        /// <summary>
        /// The plain generic entry, with structure type NONE and 0x0 where the named generic
        /// entries below give a number.
        /// </summary>
        public readonly IUnitMessageInfo GenericCommand = new UnitMessageInfo(
                new U2HGenericCommand("GenericCommand", CMD_ID_GENERIC, 0x0, U2HGenericCommandStructureType.NONE, false) );

        /// <summary>
        /// The named generic entries share CMD_ID_GENERIC and are told apart by their
        /// U2HGenericCommandStructureType, each with its own number: FirmwareParams 21, DriverKey
        /// 25, Ignition 26 and RFID 27.
        /// </summary>
        public readonly IUnitMessageInfo FirmwareParams = new UnitMessageInfo(
                new U2HGenericCommand("FirmwareParams", CMD_ID_GENERIC,
                                      21,
                                      U2HGenericCommandStructureType.FirmwareParams, true) );
        public readonly IUnitMessageInfo DriverKey = new UnitMessageInfo(
                new U2HGenericCommand("DriverKey", CMD_ID_GENERIC,
                                      25,
                                      U2HGenericCommandStructureType.DriverKey, true) );
        public readonly IUnitMessageInfo Ignition = new UnitMessageInfo(
                new U2HGenericCommand("Ignition", CMD_ID_GENERIC,
                                      26,
                                      U2HGenericCommandStructureType.Ignition, true) );
        public readonly IUnitMessageInfo RFID = new UnitMessageInfo(
                new U2HGenericCommand("RFID", CMD_ID_GENERIC,
                                      27,
                                      U2HGenericCommandStructureType.RFID, true) );

        public readonly IUnitMessageInfo RegisterUnitIMEI = new UnitMessageInfo(
                new U2HCommand("RegisterUnitIMEI", 112, 57, true) );

        // Entries the v5 releases use that the table lacked: ids and lengths from v5.7's table
        // (BinaryGPS from v6's, AggregatedGPS = v6's BinaryGPSAggr); ids 150-168 are picked (README).
        public readonly IUnitMessageInfo AggregatedGPS = new UnitMessageInfo(
                new U2HCommand("AggregatedGPS", 144, -1, true) );
        /// <summary>
        /// From here on, the entries are ordered by name rather than by id, so a free id has to be
        /// found by checking the whole table: ids 150 to 168 are each taken once, and ids 128 to
        /// 144 are used, all except 130.
        /// </summary>
        public readonly IUnitMessageInfo AlertZoneAlert = new UnitMessageInfo(
                new U2HCommand("AlertZoneAlert", 150, -1, true) );
        public readonly IUnitMessageInfo AlertZoneAlertEx = new UnitMessageInfo(
                new U2HCommand("AlertZoneAlertEx", 151, -1, true) );
        public readonly IUnitMessageInfo AlertZoneAlertV2 = new UnitMessageInfo(
                new U2HCommand("AlertZoneAlertV2", 152, -1, true) );
        public readonly IUnitMessageInfo AlertZoneAlertExV2 = new UnitMessageInfo(
                new U2HCommand("AlertZoneAlertExV2", 153, -1, true) );
        public readonly IUnitMessageInfo AlertZoneStatus = new UnitMessageInfo(
                new U2HCommand("AlertZoneStatus", 154, -1, true) );
        public readonly IUnitMessageInfo Backing = new UnitMessageInfo(
                new U2HCommand("Backing", 132, 73, true) );
        public readonly IUnitMessageInfo BackingStart = new UnitMessageInfo(
                new U2HCommand("BackingStart", 131, 35, true) );
        public readonly IUnitMessageInfo BackingEnd = new UnitMessageInfo(
                new U2HCommand("BackingEnd", 155, -1, true) );
        public readonly IUnitMessageInfo BinaryGPS = new UnitMessageInfo(
                new U2HCommand("BinaryGPS", 21, -1, true) );
        public readonly IUnitMessageInfo BinaryGPSEx = new UnitMessageInfo(
                new U2HCommand("BinaryGPSEx", 156, -1, true) );
        public readonly IUnitMessageInfo ButtonPressed = new UnitMessageInfo(
                new U2HCommand("ButtonPressed", 50, 2, true) );
        public readonly IUnitMessageInfo CollisionDetectionReport = new UnitMessageInfo(
                new U2HCommand("CollisionDetectionReport", 157, -1, true) );
        public readonly IUnitMessageInfo CollisionDetectionData1 = new UnitMessageInfo(
                new U2HCommand("CollisionDetectionData1", 158, -1, true) );
        public readonly IUnitMessageInfo CollisionDetectionData2 = new UnitMessageInfo(
                new U2HCommand("CollisionDetectionData2", 159, -1, true) );
        public readonly IUnitMessageInfo ConfigurationChanged = new UnitMessageInfo(
                new U2HCommand("ConfigurationChanged", 68, -1, true) );
        /// <summary>
        /// The name string, not the field name, is what message classes use as the XML element
        /// name; here it is ECMData, and RfNodeHealth below holds RFNodeHealth.
        /// </summary>
        public readonly IUnitMessageInfo EcmData = new UnitMessageInfo(
                new U2HCommand("ECMData", 119, -1, true) );
        public readonly IUnitMessageInfo EcmIgnition = new UnitMessageInfo(
                new U2HCommand("EcmIgnition", 133, -1, true) );
        /// <summary>
        /// In this block, ids 10, 11, 17 and 21 fill gaps left between the ids used by the entries
        /// above.
        /// </summary>
        public readonly IUnitMessageInfo EndInstallationEx = new UnitMessageInfo(
                new U2HCommand("EndInstallationEx", 10, 17, true) );
        public readonly IUnitMessageInfo LiveIdlingEvent = new UnitMessageInfo(
                new U2HCommand("LiveIdlingEvent", 160, -1, true) );
        public readonly IUnitMessageInfo LiveIdlingStatus = new UnitMessageInfo(
                new U2HCommand("LiveIdlingStatus", 161, -1, true) );
        public readonly IUnitMessageInfo LogDebug = new UnitMessageInfo(
                new U2HCommand("LogDebug", 113, -1, true) );
        public readonly IUnitMessageInfo MEForwardCollision = new UnitMessageInfo(
                new U2HCommand("MEForwardCollision", 141, 33, true) );
        public readonly IUnitMessageInfo MEHeadway = new UnitMessageInfo(
                new U2HCommand("MEHeadway", 139, 58, true) );
        public readonly IUnitMessageInfo MELaneDeparture = new UnitMessageInfo(
                new U2HCommand("MELaneDeparture", 140, 34, true) );
        public readonly IUnitMessageInfo MEPedestrianCollision = new UnitMessageInfo(
                new U2HCommand("MEPedestrianCollision", 143, 33, true) );
        public readonly IUnitMessageInfo METampering = new UnitMessageInfo(
                new U2HCommand("METampering", 142, 33, true) );
        public readonly IUnitMessageInfo NoSeatbelt = new UnitMessageInfo(
                new U2HCommand("NoSeatbelt", 129, 71, true) );
        public readonly IUnitMessageInfo NoSeatbeltStart = new UnitMessageInfo(
                new U2HCommand("NoSeatbeltStart", 128, 33, true) );
        public readonly IUnitMessageInfo NoSeatbeltEnd = new UnitMessageInfo(
                new U2HCommand("NoSeatbeltEnd", 162, -1, true) );
        public readonly IUnitMessageInfo PanicButton = new UnitMessageInfo(
                new U2HCommand("PanicButton", 163, -1, true) );
        public readonly IUnitMessageInfo PostedSpeed = new UnitMessageInfo(
                new U2HCommand("PostedSpeed", 137, 72, true) );
        public readonly IUnitMessageInfo PostedSpeedExtended = new UnitMessageInfo(
                new U2HCommand("PostedSpeedExtended", 164, -1, true) );
        public readonly IUnitMessageInfo RealTimeGPS = new UnitMessageInfo(
                new U2HCommand("RealTimeGPS", 165, -1, true) );
        public readonly IUnitMessageInfo RfNetDiagnostics = new UnitMessageInfo(
                new U2HCommand("RfNetDiagnostics", 138, -1, true) );
        public readonly IUnitMessageInfo RfNodeHealth = new UnitMessageInfo(
                new U2HCommand("RFNodeHealth", 136, -1, true) );
        public readonly IUnitMessageInfo TreeNode = new UnitMessageInfo(
                new U2HCommand("TreeNode", 11, 5, true) );
        public readonly IUnitMessageInfo TripStart = new UnitMessageInfo(
                new U2HCommand("TripStart", 134, -1, true) );
        public readonly IUnitMessageInfo TripEnd = new UnitMessageInfo(
                new U2HCommand("TripEnd", 135, -1, true) );
        public readonly IUnitMessageInfo TripHealth = new UnitMessageInfo(
                new U2HCommand("TripHealth", 166, -1, true) );
        public readonly IUnitMessageInfo UnitHealth = new UnitMessageInfo(
                new U2HCommand("UnitHealth", 17, 18, true) );
        public readonly IUnitMessageInfo VideoRecordButton = new UnitMessageInfo(
                new U2HCommand("VideoRecordButton", 167, -1, true) );
        /// <summary>
        /// Uses the same id and following number as SSNBias, 16 and 15, under a different name
        /// string.
        /// </summary>
        public readonly IUnitMessageInfo VoltageCalibDebug = new UnitMessageInfo(
                new U2HCommand("VoltageCalibDebug", 16, 15, true) );
        public readonly IUnitMessageInfo WrongDriverKeyReport = new UnitMessageInfo(
                new U2HCommand("WrongDriverKeyReport", 168, -1, true) );

        /// <summary>
        /// The static initializer runs the private constructor, and with it every instance field
        /// initializer in declaration order; all callers share this one object and its entries.
        /// </summary>
        public static readonly U2HMessages Messages = new U2HMessages(); // singleton
        /// <summary>
        /// Private, so Messages is the only instance; the body is empty because each field sets
        /// itself in its initializer.
        /// </summary>
        private U2HMessages() {}
    }
}
