/*
 * Central table of named field descriptors, each a name plus a byte size, created once in static
 * initialisers and never changed afterwards. Some names do more than label a field: Location uses
 * the Latitude, Longitude, Speed, Heading, Distance, NumGpsSats and GpsHdop names as XML attribute
 * names. The sizes of UnitId, TimeStampField and LocationData match the SIZE constants of their
 * field classes. The class is public, but every entry is internal, so only this assembly can read
 * them.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v57.Message
{
    public static class Fields
    {
        /// <summary>
        /// Four bytes, equal to UnitIdField.SIZE. UnitIdField keeps only the low 24 bits of the
        /// decoded value, so 0x12345678 reads as 0x345678.
        /// </summary>
        internal static readonly FieldInfo UnitId = new FieldInfo("UnitId", 4);
        /// <summary>
        /// Six bytes, matching TimeStampField.SIZE and its year, month, day, hour, minute and
        /// second layout. Inside this class, the bare name TimeStampField refers to this entry and
        /// not to the field class.
        /// </summary>
        internal static readonly FieldInfo TimeStampField = new FieldInfo("TimeStamp", 6);
        internal static readonly FieldInfo MessageTypeId = new FieldInfo("MessageTypeId", 4);
        /// <summary>
        /// Size -1 is the same value the FieldInfo constructor uses when no size is passed, so this
        /// table gives no fixed length for this entry.
        /// </summary>
        internal static readonly FieldInfo MessageType = new FieldInfo("MessageType", -1);
        /// <summary>
        /// The Name "Data" is also used by VSPData, with a different size, so code that matches
        /// entries by Name alone cannot tell the two apart.
        /// </summary>
        internal static readonly FieldInfo Data = new FieldInfo("Data", 1);
        internal static readonly FieldInfo AckCommand = new FieldInfo("AckCommand", 1);
        internal static readonly FieldInfo ErrorCode = new FieldInfo("ErrorCode", 1);
        internal static readonly FieldInfo Temperature = new FieldInfo("Temperature", 1);
        internal static readonly FieldInfo RootCause = new FieldInfo("RootCause", 1);
        internal static readonly FieldInfo TamperingState = new FieldInfo("TamperingState", 1);
        internal static readonly FieldInfo SectorNumber = new FieldInfo("SectorNumber", 1);
        internal static readonly FieldInfo XBias = new FieldInfo("XBias", 2);
        internal static readonly FieldInfo YBias = new FieldInfo("YBias", 2);
        internal static readonly FieldInfo ZBias = new FieldInfo("ZBias", 2);
        internal static readonly FieldInfo CalibSSN = new FieldInfo("CalibSSN", 2);
        internal static readonly FieldInfo Alert = new FieldInfo("Alert", 1);
        /// <summary>
        /// Nine two-byte entries, A11 through A33, whose names differ only in their two digits.
        /// </summary>
        internal static readonly FieldInfo A11 = new FieldInfo("A11", 2);
        internal static readonly FieldInfo A12 = new FieldInfo("A12", 2);
        internal static readonly FieldInfo A13 = new FieldInfo("A13", 2);
        internal static readonly FieldInfo A21 = new FieldInfo("A21", 2);
        internal static readonly FieldInfo A22 = new FieldInfo("A22", 2);
        internal static readonly FieldInfo A23 = new FieldInfo("A23", 2);
        internal static readonly FieldInfo A31 = new FieldInfo("A31", 2);
        internal static readonly FieldInfo A32 = new FieldInfo("A32", 2);
        internal static readonly FieldInfo A33 = new FieldInfo("A33", 2);
        /// <summary>
        /// CalibData is two bytes, while CalibPoints just after it has size -1.
        /// </summary>
        internal static readonly FieldInfo CalibData = new FieldInfo("CalibData", 2);
        internal static readonly FieldInfo CalibPoints = new FieldInfo("CalibPoints", -1);
        internal static readonly FieldInfo Code = new FieldInfo("Code", 2);
        internal static readonly FieldInfo Strength = new FieldInfo("Strength", 1);
        internal static readonly FieldInfo SSN = new FieldInfo("SSN", 2);
        internal static readonly FieldInfo MSN = new FieldInfo("MSN", 1);
        internal static readonly FieldInfo MaxX = new FieldInfo("MaxX", 2);
        internal static readonly FieldInfo MaxY = new FieldInfo("MaxY", 2);
        internal static readonly FieldInfo MaxZ = new FieldInfo("MaxZ", 2);
        internal static readonly FieldInfo StartSpeed = new FieldInfo("StartSpeed", 2);
        internal static readonly FieldInfo EndSpeed = new FieldInfo("EndSpeed", 2);
        internal static readonly FieldInfo Duration = new FieldInfo("Duration", 2);
        /// <summary>
        /// DallasKey and DriverKey are both eight bytes, the width of the 64-bit values that the
        /// long and ulong wrappers handle.
        /// </summary>
        internal static readonly FieldInfo DallasKey = new FieldInfo("DallasKey", 8);
        internal static readonly FieldInfo DriverKey = new FieldInfo("DriverKey", 8);
        internal static readonly FieldInfo DriverKeyType = new FieldInfo("DriverKeyType", 1);
        /// <summary>
        /// The Name string is "AutoAssociate", not the member name, so anything keyed on Name sees
        /// the shorter string.
        /// </summary>
        internal static readonly FieldInfo DriverKeyAutoAssociate = new FieldInfo("AutoAssociate", 1);
        internal static readonly FieldInfo InstallStatus = new FieldInfo("InstallStatus", 1);
        internal static readonly FieldInfo FactoryStatus = new FieldInfo("FactoryStatus", 2);
        internal static readonly FieldInfo ProblemResults = new FieldInfo("ProblemResults", 1);
        /// <summary>
        /// Fixed at 43 bytes, the only odd size above one in the table.
        /// </summary>
        internal static readonly FieldInfo RMC = new FieldInfo("RMC", 43);
        internal static readonly FieldInfo XData = new FieldInfo("XData", 2);
        internal static readonly FieldInfo YData = new FieldInfo("YData", 2);
        internal static readonly FieldInfo ZData = new FieldInfo("ZData", 2);
        internal static readonly FieldInfo SpeedData = new FieldInfo("SpeedData", 2);
        internal static readonly FieldInfo TempData = new FieldInfo("TempData", 2);
        internal static readonly FieldInfo TargetUnitId = new FieldInfo("TargetUnitId", 4);
        /// <summary>
        /// Fixed widths: 20 bytes here and for User and UnitIMSI, 256 for HostPath and 100 for
        /// UnitSN. Size is a short, so any width up to 32767 fits.
        /// </summary>
        internal static readonly FieldInfo HostName = new FieldInfo("HostName", 20);
        internal static readonly FieldInfo HostPort = new FieldInfo("HostPort", 2);
        internal static readonly FieldInfo User = new FieldInfo("User", 20);
        internal static readonly FieldInfo HostPath = new FieldInfo("HostPath", 256);
        internal static readonly FieldInfo VSPVersion = new FieldInfo("VSPVersion", 2);
        internal static readonly FieldInfo CRC32 = new FieldInfo("CRC32", 4);
        /// <summary>
        /// Shares the Name "Data" with the Data entry but has size -1 instead of 1.
        /// </summary>
        internal static readonly FieldInfo VSPData = new FieldInfo("Data", -1);
        internal static readonly FieldInfo StartAddress = new FieldInfo("StartAddress", 4);
        internal static readonly FieldInfo ByteCount = new FieldInfo("ByteCount", 2);
        internal static readonly FieldInfo IsCommit = new FieldInfo("IsCommit", 1);
        internal static readonly FieldInfo ResponseData = new FieldInfo("ResponseData", -1);
        internal static readonly FieldInfo AvgXBias = new FieldInfo("AvgXBias", 2);
        internal static readonly FieldInfo AvgYBias = new FieldInfo("AvgYBias", 2);
        internal static readonly FieldInfo AvgZBias = new FieldInfo("AvgZBias", 2);
        internal static readonly FieldInfo CalibX = new FieldInfo("CalibX", 2);
        internal static readonly FieldInfo CalibY = new FieldInfo("CalibY", 2);
        internal static readonly FieldInfo Voltage = new FieldInfo("Voltage", 2);
        internal static readonly FieldInfo VoltageAvg = new FieldInfo("VoltageAvg", 2);
        internal static readonly FieldInfo SystemState = new FieldInfo("SystemState", 1);
        internal static readonly FieldInfo VarAccX = new FieldInfo("VarAccX", 2);
        internal static readonly FieldInfo XNegAcc = new FieldInfo("XNegAcc", 2);
        internal static readonly FieldInfo PercentTimeInEcoSpeed = new FieldInfo("PercentTimeInEcoSpeed", 2);
        internal static readonly FieldInfo PercentTimeInXNegAcc = new FieldInfo("PercentTimeInXNegAcc", 2);
        internal static readonly FieldInfo AccSampleRate = new FieldInfo("AccSampleRate", 4);
        internal static readonly FieldInfo AvgSpeed = new FieldInfo("AvgSpeed", 2);
        internal static readonly FieldInfo VarSpeed = new FieldInfo("VarSpeed", 2);
        internal static readonly FieldInfo MaxSpeed = new FieldInfo("MaxSpeed", 2);
        internal static readonly FieldInfo AckFlag = new FieldInfo("AckFlag", 1);
        internal static readonly FieldInfo FlashAddress = new FieldInfo("FlashAddress", 4);
        internal static readonly FieldInfo WriteDataLength = new FieldInfo("WriteDataLength", 2);
        internal static readonly FieldInfo WriteData = new FieldInfo("WriteData", -1);
        internal static readonly FieldInfo ChecksumStatus = new FieldInfo("ChecksumStatus", 1);
        internal static readonly FieldInfo DriverStatus = new FieldInfo("DriverStatus", 1);
        /// <summary>
        /// Sixteen bytes, the same width as the LocationData block entries.
        /// </summary>
        internal static readonly FieldInfo IMEIHashCode = new FieldInfo("IMEIHashCode", 16);
        internal static readonly FieldInfo AssignedUnitId = new FieldInfo("AssignedUnitId", 4);
        internal static readonly FieldInfo UnitSN = new FieldInfo("UnitSN", 100);
        internal static readonly FieldInfo UnitIMSI = new FieldInfo("UnitIMSI", 20);
        internal static readonly FieldInfo FirmwareVersion = new FieldInfo("FirmwareVersion", 4);
        internal static readonly FieldInfo LogDebugData = new FieldInfo("LogDebugData", -1);
        /// <summary>
        /// Latitude, Longitude, Speed, Heading, Distance, NumGpsSats and GpsHdop supply the
        /// attribute names in Location.ReadXml and WriteXml. Renaming any of these strings makes
        /// previously written XML fail to load, because a missing attribute reaches Double.Parse or
        /// Byte.Parse as null and throws.
        /// </summary>
        internal static readonly FieldInfo Latitude = new FieldInfo("Latitude", 4);
        internal static readonly FieldInfo Longitude = new FieldInfo("Longitude", 4);
        /// <summary>
        /// Two bytes here, although LocationDataField packs speed into one byte of its block;
        /// Location uses only the Name.
        /// </summary>
        internal static readonly FieldInfo Speed = new FieldInfo("Speed", 2);
        /// <summary>
        /// One byte, the same width LocationDataField gives the halved heading.
        /// </summary>
        internal static readonly FieldInfo Heading = new FieldInfo("Heading", 1);
        internal static readonly FieldInfo MnvXEvent = new FieldInfo("MnvXEvent", 1);
        internal static readonly FieldInfo MnvYEvent = new FieldInfo("MnvYEvent", 1);
        internal static readonly FieldInfo TreeNode = new FieldInfo("TreeNode", 2);
        internal static readonly FieldInfo LightsTestByte = new FieldInfo("LightsTestByte", 1);
        internal static readonly FieldInfo ButtonPressed = new FieldInfo("ButtonPressed", 1);
        internal static readonly FieldInfo CSQ = new FieldInfo("CSQ", 1);
        internal static readonly FieldInfo NumGpsSats = new FieldInfo("NumGpsSats", 1);
        /// <summary>
        /// One byte in this table, while Location keeps the value as a double and IsValid caps it
        /// at 2.5.
        /// </summary>
        internal static readonly FieldInfo GpsHdop = new FieldInfo("GpsHdop", 1);
        /// <summary>
        /// Two bytes, the width LocationDataField uses for distance in tenths of a kilometre.
        /// </summary>
        internal static readonly FieldInfo Distance = new FieldInfo("Distance", 2);
        internal static readonly FieldInfo EcmData = new FieldInfo("EcmData", -1);
        internal static readonly FieldInfo Source = new FieldInfo("Source", 1);
        internal static readonly FieldInfo TimeParked = new FieldInfo("TimeParked", 2);
        /// <summary>
        /// Sixteen bytes, equal to LocationDataField.SIZE. StartLocationData, MaxLocationData and
        /// EndLocationData have the same size, so each fits that 16-byte layout.
        /// </summary>
        internal static readonly FieldInfo LocationData = new FieldInfo("LocationData", 16);
        internal static readonly FieldInfo StartLocationData = new FieldInfo("StartLocationData", 16);
        internal static readonly FieldInfo MaxLocationData = new FieldInfo("MaxLocationData", 16);
        internal static readonly FieldInfo EndLocationData = new FieldInfo("EndLocationData", 16);
        internal static readonly FieldInfo IgnitionStatus = new FieldInfo("IgnitionStatus", 1);
        internal static readonly FieldInfo PowerSample = new FieldInfo("PowerSample", 4);
        internal static readonly FieldInfo ValidGpsSampleCount = new FieldInfo("ValidGpsSampleCount", 2);
        internal static readonly FieldInfo RFNodeHealth = new FieldInfo("RFNodeHealth", -1);
        internal static readonly FieldInfo SpeedLimit = new FieldInfo("SpeedLimit", 1);
        internal static readonly FieldInfo SpeedLimitType = new FieldInfo("SpeedLimitType", 1);
        internal static readonly FieldInfo EventType = new FieldInfo("EventType", 1); // the posted-speed extended event; size as v5's
        internal static readonly FieldInfo RFNetDiag = new FieldInfo("RFNetDiag", -1);
        internal static readonly FieldInfo MESeverity = new FieldInfo("MESeverity", 1);
        internal static readonly FieldInfo MEHeadwayMin = new FieldInfo("MEHedwayMin", 1);
        internal static readonly FieldInfo MEHeadwayAvg = new FieldInfo("MEHeadwayAvg", 2);
        internal static readonly FieldInfo MEEventDuration = new FieldInfo("MEEventDuration", 2);
        internal static readonly FieldInfo MESpeedAvg = new FieldInfo("MESpeedAvg", 1);
        internal static readonly FieldInfo MESpeed = new FieldInfo("MESpeed", 1);
        internal static readonly FieldInfo MERightLeft = new FieldInfo("MERightLeft", 1);
        internal static readonly FieldInfo MEStatus = new FieldInfo("MEStatus", 1);
        internal static readonly FieldInfo MEDeviceNum = new FieldInfo("MEDeviceNum", 1);
        internal static readonly FieldInfo MELowVisibility = new FieldInfo("MELowVisibility", 1);
		internal static readonly FieldInfo AnchorSpeed = new FieldInfo("AnchorSpeed", 1);
        internal static readonly FieldInfo GPSAggrData = new FieldInfo("GPSAggrData", 0); // since this field is embedded in data we can't use -1 as we don't know exactly how long the embedded field size is

        #region Inner Classes

        /// <summary>
        /// Immutable after construction: both setters are private, so readers cannot alter the
        /// shared static entries.
        /// </summary>
        internal class FieldInfo : Framework.Protocol.Base.Interface.Message.Field.IFieldInfo
        {
            /// <summary>
            /// Does no validation: a null name or any short size, including negatives other than
            /// -1, is stored as given.
            /// </summary>
            public FieldInfo(string sName, short shSize = -1)
            {
                Name = sName;
                Size = shSize;
            }

            public string Name { get; private set; }
            public short Size { get; private set; }
        }

        #endregion
    }
}
