using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Message
{
    /// <summary>
    /// Static fields metadata class for unit messages (header and body).
    /// </summary>
    public static class Fields
    {

        #region Header

        /// <summary>
        /// The unit ID field.
        /// </summary>
        internal static readonly FieldInfo UnitId = new FieldInfo("UnitId", 4);

        /// <summary>
        /// The message type ID field.
        /// </summary>
        internal static readonly FieldInfo MessageTypeId = new FieldInfo("MessageTypeId", 4);

        /// <summary>
        /// The message type field.
        /// </summary>
        internal static readonly FieldInfo MessageType = new FieldInfo("MessageType");

        #endregion

        #region Body

        /// <summary>
        /// The message data field.
        /// </summary>
        internal static readonly FieldInfo Data = new FieldInfo("Data", 1);

        /// <summary>
        /// The acknowledge command field.
        /// </summary>
        internal static readonly FieldInfo AckCommand = new FieldInfo("AckCommand", 1);

        /// <summary>
        /// The acknowledge error code field.
        /// </summary>
        internal static readonly FieldInfo ErrorCode = new FieldInfo("ErrorCode", 1);

        /// <summary>
        /// The acknowledge error root cause field.
        /// </summary>
        internal static readonly FieldInfo RootCause = new FieldInfo("RootCause", 1);

        /// <summary>
        /// The X axis bias field.
        /// </summary>
        internal static readonly FieldInfo XBias = new FieldInfo("XBias", 2);

        /// <summary>
        /// The Y axis bias field.
        /// </summary>
        internal static readonly FieldInfo YBias = new FieldInfo("YBias", 2);

        /// <summary>
        /// The Z axis bias field.
        /// </summary>
        internal static readonly FieldInfo ZBias = new FieldInfo("ZBias", 2);

        /// <summary>
        /// The Calibration SSN field.
        /// </summary>
        internal static readonly FieldInfo CalibSSN = new FieldInfo("CalibSSN", 2);

        /// <summary>
        /// The unexpected accident alert field.
        /// </summary>
        internal static readonly FieldInfo Alert = new FieldInfo("Alert", 1);

        /// <summary>
        /// The A11 matrix value field.
        /// </summary>
        internal static readonly FieldInfo A11 = new FieldInfo("A11", 2);

        /// <summary>
        /// The A12 matrix value field.
        /// </summary>
        internal static readonly FieldInfo A12 = new FieldInfo("A12", 2);

        /// <summary>
        /// The A13 matrix value field.
        /// </summary>
        internal static readonly FieldInfo A13 = new FieldInfo("A13", 2);

        /// <summary>
        /// The A21 matrix value field.
        /// </summary>
        internal static readonly FieldInfo A21 = new FieldInfo("A21", 2);

        /// <summary>
        /// The A22 matrix value field.
        /// </summary>
        internal static readonly FieldInfo A22 = new FieldInfo("A22", 2);

        /// <summary>
        /// The A23 matrix value field.
        /// </summary>
        internal static readonly FieldInfo A23 = new FieldInfo("A23", 2);

        /// <summary>
        /// The A31 matrix value field.
        /// </summary>
        internal static readonly FieldInfo A31 = new FieldInfo("A31", 2);

        /// <summary>
        /// The A32 matrix value field.
        /// </summary>
        internal static readonly FieldInfo A32 = new FieldInfo("A32", 2);

        /// <summary>
        /// The A33 matrix value field.
        /// </summary>
        internal static readonly FieldInfo A33 = new FieldInfo("A33", 2);

        /// <summary>
        /// The calibration calculated data field.
        /// </summary>
        internal static readonly FieldInfo CalibData = new FieldInfo("CalibData", 2);

        /// <summary>
        /// The points for calibration field.
        /// </summary>
        internal static readonly FieldInfo CalibPoints = new FieldInfo("CalibPoints", -1);

        /// <summary>
        /// The satellite supported code.
        /// </summary>
        internal static readonly FieldInfo Code = new FieldInfo("Code", 2);

        /// <summary>
        /// The satellite signal strength field.
        /// </summary>
        internal static readonly FieldInfo Strength = new FieldInfo("Strength", 1);

        /// <summary>
        /// The Sensor Serial Number field.
        /// </summary>
        internal static readonly FieldInfo SSN = new FieldInfo("SSN", 2);

        /// <summary>
        /// The Module Serial Number field.
        /// </summary>
        internal static readonly FieldInfo MSN = new FieldInfo("MSN", 1);

        /// <summary>
        /// The maximal acceleration around the X axis.
        /// </summary>
        internal static readonly FieldInfo MaxX = new FieldInfo("MaxX", 2);

        /// <summary>
        /// The maximal acceleration around the Y axis.
        /// </summary>
        internal static readonly FieldInfo MaxY = new FieldInfo("MaxY", 2);

        /// <summary>
        /// The maximal acceleration around the Z axis.
        /// </summary>
        internal static readonly FieldInfo MaxZ = new FieldInfo("MaxZ", 2);

        /// <summary>
        /// The driving start speed field.
        /// </summary>
        internal static readonly FieldInfo StartSpeed = new FieldInfo("StartSpeed", 2);

        /// <summary>
        /// The driving end speed field.
        /// </summary>
        internal static readonly FieldInfo EndSpeed = new FieldInfo("EndSpeed", 2);

        /// <summary>
        /// The driving trip duration field.
        /// </summary>
        internal static readonly FieldInfo Duration = new FieldInfo("Duration", 2);

        /// <summary>
        /// The driver key byte array field.
        /// </summary>
        internal static readonly FieldInfo DriverKey = new FieldInfo("DriverKey", 8); // DriverKeySize

        /// <summary>
        /// The key type number
        /// </summary>
        internal static readonly FieldInfo DriverKeyType = new FieldInfo("DriverKeyType", 1); // UInt8

        /// <summary>
        /// The driver key automatic SOLRINEX asociation
        /// </summary>
        internal static readonly FieldInfo DriverKeyAutoAssociate = new FieldInfo("AutoAssociate", 1); // UInt8

        /// <summary>
        /// The driver's installaion status field.
        /// </summary>
        internal static readonly FieldInfo InstallStatus = new FieldInfo("InstallStatus", 1); // Installation status enum

        /// <summary>
        /// The accelerometer last X axis data field.
        /// </summary>
        internal static readonly FieldInfo XData = new FieldInfo("XData", 2);

        /// <summary>
        /// The accelerometer last Y axis data field.
        /// </summary>
        internal static readonly FieldInfo YData = new FieldInfo("YData", 2);

        /// <summary>
        /// The accelerometer last Z axis data field.
        /// </summary>
        internal static readonly FieldInfo ZData = new FieldInfo("ZData", 2);

        /// <summary>
        /// The transponder speed data field.
        /// </summary>
        internal static readonly FieldInfo SpeedData = new FieldInfo("SpeedData", 2);

        /// <summary>
        /// The transponder temperature data field.
        /// </summary>
        internal static readonly FieldInfo TempData = new FieldInfo("TempData", 2);

        /// <summary>
        /// The target unit id field.
        /// </summary>
        internal static readonly FieldInfo TargetUnitId = new FieldInfo("TargetUnitId", 4);

        /// <summary>
        /// The host name field.
        /// </summary>
        internal static readonly FieldInfo HostName = new FieldInfo("HostName", 20);

        /// <summary>
        /// The host port field.
        /// </summary>
        internal static readonly FieldInfo HostPort = new FieldInfo("HostPort", 2);

        /// <summary>
        /// The host user name field.
        /// </summary>
        internal static readonly FieldInfo User = new FieldInfo("User", 20);

        /// <summary>
        /// The target host path field.
        /// </summary>
        internal static readonly FieldInfo HostPath = new FieldInfo("HostPath", 256);

        /// <summary>
        /// The VSP version field.
        /// </summary>
        internal static readonly FieldInfo VSPVersion = new FieldInfo("VSPVersion", 2);

        /// <summary>
        /// The CRC32 value for the VSP data field.
        /// </summary>
        internal static readonly FieldInfo CRC32 = new FieldInfo("CRC32", 4);

        /// <summary>
        /// The VSP data field.
        /// </summary>
        internal static readonly FieldInfo VSPData = new FieldInfo("Data", -1);

        /// <summary>
        /// The start address field.
        /// </summary>
        internal static readonly FieldInfo StartAddress = new FieldInfo("StartAddress", 4);

        /// <summary>
        /// The byte count field.
        /// </summary>
        internal static readonly FieldInfo ByteCount = new FieldInfo("ByteCount", 2);

        /// <summary>
        /// The is commit field.
        /// </summary>
        internal static readonly FieldInfo IsCommit = new FieldInfo("IsCommit", 1);

        /// <summary>
        /// The response data field.
        /// </summary>
        internal static readonly FieldInfo ResponseData = new FieldInfo("ResponseData", -1);

        /// <summary>
        /// The average bias in the X axis field.
        /// </summary>
        internal static readonly FieldInfo AvgXBias = new FieldInfo("AvgXBias", 2);

        /// <summary>
        /// The average bias in the Y axis field.
        /// </summary>
        internal static readonly FieldInfo AvgYBias = new FieldInfo("AvgYBias", 2);

        /// <summary>
        /// The average bias in the Z axis field.
        /// </summary>
        internal static readonly FieldInfo AvgZBias = new FieldInfo("AvgZBias", 2);

        /// <summary>
        /// The variance of acceleration in the X axis field.
        /// </summary>
        internal static readonly FieldInfo VarAccX = new FieldInfo("VarAccX", 2);

        /// <summary>
        /// The maximum negative acceleration in the X axis field.
        /// </summary>
        internal static readonly FieldInfo XNegAcc = new FieldInfo("XNegAcc", 2);

        /// <summary>
        /// Percent time in economic speed field, driving 60-80
        /// </summary>
        internal static readonly FieldInfo PercentTimeInEcoSpeed = new FieldInfo("PercentTimeInEcoSpeed", 2);

        /// <summary>
        /// Percent time in X negative acceleration > 2g
        /// </summary>
        internal static readonly FieldInfo PercentTimeInXNegAcc = new FieldInfo("PercentTimeInXNegAcc", 2);

        /// <summary>
        /// Acceleration sample rate
        /// </summary>
        internal static readonly FieldInfo AccSampleRate = new FieldInfo("AccSampleRate", 4);

        /// <summary>
        /// The average speed field.
        /// </summary>
        internal static readonly FieldInfo AvgSpeed = new FieldInfo("AvgSpeed", 2);

        /// <summary>
        /// The variance of speed field.
        /// </summary>
        internal static readonly FieldInfo VarSpeed = new FieldInfo("VarSpeed", 2);

        /// <summary>
        /// The maximum speed field.
        /// </summary>
        internal static readonly FieldInfo MaxSpeed = new FieldInfo("MaxSpeed", 2);

        /// <summary>
        /// The ACK flag field.
        /// </summary>
        internal static readonly FieldInfo AckFlag = new FieldInfo("AckFlag", 1);

        /// <summary>
        /// The flash address field.
        /// </summary>
        internal static readonly FieldInfo FlashAddress = new FieldInfo("FlashAddress", 4);

        /// <summary>
        /// The write data length field.
        /// </summary>
        internal static readonly FieldInfo WriteDataLength = new FieldInfo("WriteDataLength", 2);

        /// <summary>
        /// The write data field.
        /// </summary>
        internal static readonly FieldInfo WriteData = new FieldInfo("WriteData", -1);

        /// <summary>
        /// The checksum status field.
        /// </summary>
        internal static readonly FieldInfo ChecksumStatus = new FieldInfo("ChecksumStatus", 1);

        /// <summary>
        /// The assigned unit ID field.
        /// </summary>
        internal static readonly FieldInfo AssignedUnitId = new FieldInfo("AssignedUnitId", 4);

        /// <summary>
        /// The unit serial number field.
        /// </summary>
        internal static readonly FieldInfo UnitSN = new FieldInfo("UnitSN", 100);

        /// <summary>
        /// The unit IMSI number field.
        /// </summary>
        internal static readonly FieldInfo UnitIMSI = new FieldInfo("UnitIMSI", 20);

        /// <summary>
        /// The unit firmware version field.
        /// </summary>
        internal static readonly FieldInfo FirmwareVersion = new FieldInfo("FirmwareVersion", 4);

        /// <summary>
        /// The unit IMEI hash code field.
        /// </summary>
        internal static readonly FieldInfo IMEIHashCode = new FieldInfo("IMEIHashCode", 16);

        /// <summary>
        /// The logging debug data content.
        /// </summary>
        internal static readonly FieldInfo LogDebugData = new FieldInfo("LogDebugData", -1);

        /// <summary>
        /// The current latitude of a dynamic message event
        /// </summary>
        internal static readonly FieldInfo Latitude = new FieldInfo("Latitude", 4);

        /// <summary>
        /// The current longitude of a dynamic message event
        /// </summary>
        internal static readonly FieldInfo Longitude = new FieldInfo("Longitude", 4);

        /// <summary>
        /// The current speed of a dynamic message event
        /// </summary>
        internal static readonly FieldInfo Speed = new FieldInfo("Speed", 2);

        /// <summary>
        /// The current heading of a dynamic message event
        /// </summary>
        internal static readonly FieldInfo Heading = new FieldInfo("Heading", 1);

        /// <summary>
        /// An X axis maneuver event (e.g. braking, acceleration etc.).
        /// </summary>
        internal static readonly FieldInfo MnvXEvent = new FieldInfo("MnvXEvent", 1);

        /// <summary>
        /// A Y axis maneuver event.
        /// </summary>
        internal static readonly FieldInfo MnvYEvent = new FieldInfo("MnvYEvent", 1);

        /// <summary>
        /// A running tree node for future use. Always 0.
        /// </summary>
        internal static readonly FieldInfo TreeNode = new FieldInfo("TreeNode", 2);

        /// <summary>
        /// The unit tampering state upon an event trigger.
        /// </summary>
        internal static readonly FieldInfo TamperingState = new FieldInfo("TamperingState", 1);

        /// <summary>
        /// A speed limitation value.
        /// </summary>
        internal static readonly FieldInfo SpeedLimit = new FieldInfo("SpeedLimit", 1);

        /// <summary>
        /// The speed limitation type (highway, urban).
        /// </summary>
        internal static readonly FieldInfo SpeedLimitType = new FieldInfo("SpeedLimitType", 1);

        /// <summary>
        /// The location data in x,y,z for a start position.
        /// </summary>
        internal static readonly FieldInfo StartLocationData = new FieldInfo("StartLocationData", 19);

        /// <summary>
        /// The location data in x,y,z for a max position.
        /// </summary>
        internal static readonly FieldInfo MaxLocationData = new FieldInfo("MaxLocationData", 19);

        /// <summary>
        /// The location data in x,y,z for an end position.
        /// </summary>
        internal static readonly FieldInfo EndLocationData = new FieldInfo("EndLocationData", 19);

        /// <summary>
        /// The number of visible GPS satellites.
        /// </summary>
        internal static readonly FieldInfo NumGpsSats = new FieldInfo("NumGpsSats", 1);

        /// <summary>
        /// The GPS HDOP number (accuracy).
        /// </summary>
        internal static readonly FieldInfo GpsHdop = new FieldInfo("GpsHdop", 1);

        /// <summary>
        /// The distance traveled field.
        /// </summary>
        internal static readonly FieldInfo Distance = new FieldInfo("Distance", 2);

        /// <summary>
        /// The message time stamp field (the 6-byte TimeStampField).
        /// </summary>
        internal static readonly FieldInfo TimeStamp = new FieldInfo("TimeStamp", 6);

        /// <summary>
        /// The event type field.
        /// </summary>
        internal static readonly FieldInfo EventType = new FieldInfo("EventType", 1);

        /// <summary>
        /// The location data in x,y,z (a LocationDataField).
        /// </summary>
        internal static readonly FieldInfo LocationData = new FieldInfo("LocationData", 19);

        /// <summary>
        /// The anchor location of an aggregated GPS report.
        /// </summary>
        internal static readonly FieldInfo AnchorLocationData = new FieldInfo("AnchorLocationData", 16);

        /// <summary>
        /// The short location data of an aggregated GPS sample.
        /// </summary>
        internal static readonly FieldInfo SLocationData = new FieldInfo("SLocationData", 14);

        /// <summary>
        /// The aggregated latitude scale (10^-GD).
        /// </summary>
        internal static readonly FieldInfo AggregatedLatLGD = new FieldInfo("AggregatedLatLGD", 1);

        /// <summary>
        /// The aggregated longitude scale (10^-GD).
        /// </summary>
        internal static readonly FieldInfo AggregatedLonLGD = new FieldInfo("AggregatedLonLGD", 1);

        /// <summary>
        /// The aggregated GPS records (5 bytes each).
        /// </summary>
        internal static readonly FieldInfo AggregatedRawData = new FieldInfo("AggregatedRawData", -1);

        /// <summary>
        /// The latitude gap of an aggregated GPS record.
        /// </summary>
        internal static readonly FieldInfo AggregatedLatGap = new FieldInfo("AggregatedLatGap", 1);

        /// <summary>
        /// The longitude gap of an aggregated GPS record.
        /// </summary>
        internal static readonly FieldInfo AggregatedLonGap = new FieldInfo("AggregatedLonGap", 1);

        /// <summary>
        /// The speed of an aggregated GPS record.
        /// </summary>
        internal static readonly FieldInfo AggregatedSpeed = new FieldInfo("AggregatedSpeed", 2);

        /// <summary>
        /// The heading of an aggregated GPS record.
        /// </summary>
        internal static readonly FieldInfo AggregatedHeading = new FieldInfo("AggregatedHeading", 2);

        /// <summary>
        /// The time gap of an aggregated GPS record.
        /// </summary>
        internal static readonly FieldInfo AggregatedTimeGap = new FieldInfo("AggregatedTimeGap", 1);

        /// <summary>
        /// The beacon short code field.
        /// </summary>
        internal static readonly FieldInfo BeaconShortCode = new FieldInfo("BeaconShortCode", 4);

        /// <summary>
        /// The beacon battery level field.
        /// </summary>
        internal static readonly FieldInfo BatteryLevel = new FieldInfo("BatteryLevel", 1);

        /// <summary>
        /// The reserved field.
        /// </summary>
        internal static readonly FieldInfo Reserved = new FieldInfo("Reserved", 1);

        /// <summary>
        /// The application version text ('X.X.X.X') field.
        /// </summary>
        internal static readonly FieldInfo AppVersion = new FieldInfo("AppVersion", 16);

        /// <summary>
        /// The application build number field.
        /// </summary>
        internal static readonly FieldInfo BuildNumber = new FieldInfo("BuildNumber", 2);

        /// <summary>
        /// The operating system field.
        /// </summary>
        internal static readonly FieldInfo OperatingSystem = new FieldInfo("OperatingSystem", 1);

        /// <summary>
        /// The override mode status field.
        /// </summary>
        internal static readonly FieldInfo UserMode = new FieldInfo("UserMode", 1);

        /// <summary>
        /// The user type (authorization level) field.
        /// </summary>
        internal static readonly FieldInfo UserType = new FieldInfo("UserType", 1);

        /// <summary>
        /// The monitor state field.
        /// </summary>
        internal static readonly FieldInfo MonitorType = new FieldInfo("MonitorType", 1);

        /// <summary>
        /// The monitoring text field.
        /// </summary>
        internal static readonly FieldInfo MonitoringData = new FieldInfo("MonitoringData", -1);

        /// <summary>
        /// The unique drive id field.
        /// </summary>
        internal static readonly FieldInfo DriveId = new FieldInfo("DriveId", 8);

        /// <summary>
        /// The event start time field (a TimeStampField).
        /// </summary>
        internal static readonly FieldInfo EventStartTime = new FieldInfo("EventStartTime", 6);

        /// <summary>
        /// The trip id field.
        /// </summary>
        internal static readonly FieldInfo TripId = new FieldInfo("TripId", 8);

        /// <summary>
        /// The trip mode type field.
        /// </summary>
        internal static readonly FieldInfo TripModeType = new FieldInfo("TripModeType", 1);

        /// <summary>
        /// The rest alert limit in minutes field.
        /// </summary>
        internal static readonly FieldInfo RestAlertLimitInMin = new FieldInfo("RestAlertLimitInMin", 2);

        /// <summary>
        /// The rest alert grace in minutes field.
        /// </summary>
        internal static readonly FieldInfo RestAlertGraceInMin = new FieldInfo("RestAlertGraceInMin", 2);

        /// <summary>
        /// The rest period policy in minutes field.
        /// </summary>
        internal static readonly FieldInfo RestPeriodPolicyInMin = new FieldInfo("RestPeriodPolicyInMin", 2);

        /// <summary>
        /// The driver rest period in minutes field.
        /// </summary>
        internal static readonly FieldInfo DriverRestPeriodInMin = new FieldInfo("DriverRestPeriodInMin", 2);

        /// <summary>
        /// The previous unit session serial number field.
        /// </summary>
        internal static readonly FieldInfo PreviousUnitSessionSN = new FieldInfo("PreviousUnitSessionSN", 2);

        /// <summary>
        /// The maneuver event confidence field.
        /// </summary>
        internal static readonly FieldInfo EventConfidence = new FieldInfo("EventConfidence", 2);

        /// <summary>
        /// The landmark id field.
        /// </summary>
        internal static readonly FieldInfo LandmarkId = new FieldInfo("LandmarkId", 4);

        #endregion

        #region Custom FieldInfo class

        /// <summary>
        /// Internal read-only class that implements the FieldInfo interface.
        /// This class creates a link between fields and their indicated size in bytes.
        /// </summary>
        internal class FieldInfo : IFieldInfo
        {

            #region Ctor

            /// <summary>
            /// FieldInfo Ctor.
            /// </summary>
            /// <param name="sName">The field name.</param>
            /// <param name="shSize">The field size. By default returns -1 for undefined/GT handling.</param>
            public FieldInfo(string sName, short shSize = -1)
            {
                // Holds the field's name, which the message classes use both as the key for
                // looking up a field in a message and as the attribute name when writing XML. Two
                // entries in Fields share a name: VSPData reuses "Data", the same name as the Data
                // field. Because of this, both of them must never appear in the same message. Any
                // lookup must match the name's exact text.
                Name = sName;
                // Holds the field's size in bytes on the wire. The default of -1 marks a field
                // whose length varies, such as CalibPoints, VSPData, ResponseData, WriteData and
                // LogDebugData. Any code that sums sizes to get a fixed message length must leave
                // out these -1 fields. If it doesn't, each one will shrink the total by one byte.
                // The size is a short, so one field can be at most 32767 bytes.
                Size = shSize;
            }

            #endregion

            #region IFieldInfo impl

            /// <summary>
            /// The field name.
            /// </summary>
            public string Name { get; private set; }

            /// <summary>
            /// The field size.
            /// </summary>
            public short Size { get; private set; }

            #endregion
        }

        #endregion

    }
}
