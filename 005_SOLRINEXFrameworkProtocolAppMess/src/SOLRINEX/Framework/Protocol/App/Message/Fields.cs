using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.App.Message
{
    /// <summary>
    /// Name and byte size of each field of the application messages. The name is also the field
    /// key and the XML attribute name; the size is what the field takes in the binary buffer.
    /// </summary>
    public static class Fields
    {
        #region Fields

        internal static readonly FieldInfo AlertGroup = new FieldInfo("AlertGroup", 1);
        internal static readonly FieldInfo AppVersion = new FieldInfo("AppVersion", 16);
        internal static readonly FieldInfo ApprovalStatus = new FieldInfo("ApprovalStatus", 1);
        internal static readonly FieldInfo BatteryLevel = new FieldInfo("BatteryLevel", 4);
        internal static readonly FieldInfo BeaconShortCode = new FieldInfo("BeaconShortCode", 8);
        internal static readonly FieldInfo BuildNumber = new FieldInfo("BuildNumber", 2);
        /// <summary>
        /// Holds a GUID in its 36-character text form.
        /// </summary>
        internal static readonly FieldInfo CorrelationId = new FieldInfo("CorrelationId", 36);
        internal static readonly FieldInfo DBVersion = new FieldInfo("DBVersion", 2);
        internal static readonly FieldInfo DistanceToCenter = new FieldInfo("DistanceToCenter", 2);
        internal static readonly FieldInfo DriverId = new FieldInfo("DriverId", 16);
        /// <summary>
        /// The unit's 8-byte driver key, as 16 hex characters.
        /// </summary>
        internal static readonly FieldInfo DriverKey = new FieldInfo("DriverKey", 16);
        internal static readonly FieldInfo DriverKeyType = new FieldInfo("DriverKeyType", 1);
        internal static readonly FieldInfo DriverRestPeriodInMin = new FieldInfo("DriverRestPeriodInMin", 2);
        internal static readonly FieldInfo DriversDbVersion = new FieldInfo("DriversDbVersion", 2);
        internal static readonly FieldInfo EndGps = new FieldInfo("EndGps", 19);
        /// <summary>
        /// A GPS sample: the 17-byte GPS record plus its 2-byte sequence number.
        /// </summary>
        internal static readonly FieldInfo GPS = new FieldInfo("GPS", 19);
        internal static readonly FieldInfo HighwayThreshold = new FieldInfo("HighwayThreshold", 2);
        internal static readonly FieldInfo IsHighway = new FieldInfo("IsHighway", 1);
        internal static readonly FieldInfo LocalThreshold = new FieldInfo("LocalThreshold", 2);
        internal static readonly FieldInfo MaxGps = new FieldInfo("MaxGps", 19);
        internal static readonly FieldInfo MnvThreshold = new FieldInfo("MnvThreshold", 8);
        internal static readonly FieldInfo MonitorType = new FieldInfo("MonitorType", 1);
        /// <summary>
        /// Variable length: the rest of the buffer.
        /// </summary>
        internal static readonly FieldInfo MonitoringData = new FieldInfo("MonitoringData");
        internal static readonly FieldInfo OperatingSystem = new FieldInfo("OperatingSystem", 1);
        internal static readonly FieldInfo PreviousUnitSessionSN = new FieldInfo("PreviousUnitSessionSN", 4);
        internal static readonly FieldInfo ResetCause = new FieldInfo("ResetCause", 1);
        internal static readonly FieldInfo RestAlertGraceInMin = new FieldInfo("RestAlertGraceInMin", 2);
        internal static readonly FieldInfo RestAlertLimitInMin = new FieldInfo("RestAlertLimitInMin", 2);
        internal static readonly FieldInfo RestPeriodPolicyInMin = new FieldInfo("RestPeriodPolicyInMin", 2);
        internal static readonly FieldInfo SpeedLimit = new FieldInfo("SpeedLimit", 2);
        /// <summary>
        /// Variable length: a bulk of GPS messages.
        /// </summary>
        internal static readonly FieldInfo SpeedLocations = new FieldInfo("SpeedLocations");
        internal static readonly FieldInfo StartGps = new FieldInfo("StartGps", 19);
        internal static readonly FieldInfo SystemActive = new FieldInfo("SystemActive", 1);
        internal static readonly FieldInfo SystemStatusBitmap = new FieldInfo("SystemStatusBitmap", 1);
        internal static readonly FieldInfo TamperingState = new FieldInfo("TamperingState", 1);
        internal static readonly FieldInfo TripModeType = new FieldInfo("TripModeType", 1);
        /// <summary>
        /// The size is that of the ushort form the GPS and maneuver messages carry; messages that
        /// keep it as an int add a 4-byte field under this name.
        /// </summary>
        internal static readonly FieldInfo UnitSessionSN = new FieldInfo("UnitSessionSN", 2);
        internal static readonly FieldInfo UserMode = new FieldInfo("UserMode", 1);
        internal static readonly FieldInfo UserType = new FieldInfo("UserType", 1);
        internal static readonly FieldInfo VehicleType = new FieldInfo("VehicleType", 1);
        internal static readonly FieldInfo ZoneHeading = new FieldInfo("ZoneHeading", 2);
        internal static readonly FieldInfo ZoneId = new FieldInfo("ZoneId", 2);
        internal static readonly FieldInfo ZoneRadius = new FieldInfo("ZoneRadius", 2);

        #endregion
        #region Classes

        internal class FieldInfo : IFieldInfo
        {
            #region Constructors

            /// <summary>
            /// A size of -1 means the field has no fixed size.
            /// </summary>
            public FieldInfo(string sName, short shSize = -1)
            {
                Name = sName;
                Size = shSize;
            }

            #endregion
            #region Properties

            public string Name
            {
                get;
                private set;
            }
            public short Size
            {
                get;
                private set;
            }
            #endregion
        }
        #endregion
    }
}
