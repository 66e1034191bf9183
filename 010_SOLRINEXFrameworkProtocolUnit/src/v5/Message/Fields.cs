/*
 * Holds a shared, read-only name-and-size record for the fields the v5 messages use. Messages read
 * these records for the names they register their fields under and for the byte counts they add
 * into constant message sizes, as U2HWriteAckMessage does with AckFlag, FlashAddress,
 * WriteDataLength and ChecksumStatus. FieldInfo keeps each pair unchanged after construction, so
 * one static instance can serve all messages at once. Entries built without a size, or with an
 * explicit -1, carry -1 instead of a byte count.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message
{
    /// <summary>
    /// The class is public but its entries and FieldInfo are internal, so only code in this
    /// assembly can read them.
    /// </summary>
    public static class Fields
    {
        //FIELDS
        internal static readonly FieldInfo UnitId = new FieldInfo("UnitId", 4);
        /// <summary>
        /// Four bytes, the same width as UnitId.
        /// </summary>
        internal static readonly FieldInfo MessageTypeId = new FieldInfo("MessageTypeId", 4);
        /// <summary>
        /// No size is given, so the record carries the default -1.
        /// </summary>
        internal static readonly FieldInfo MessageType = new FieldInfo("MessageType");
        /// <summary>
        /// Declared one byte long; VSPData further down reuses the name Data with no size.
        /// </summary>
        internal static readonly FieldInfo Data = new FieldInfo("Data", 1);
        /// <summary>
        /// AckCommand, ErrorCode, Temperature, RootCause, TamperingState and SectorNumber are one
        /// byte each.
        /// </summary>
        internal static readonly FieldInfo AckCommand = new FieldInfo("AckCommand", 1);
        internal static readonly FieldInfo ErrorCode = new FieldInfo("ErrorCode", 1);
        internal static readonly FieldInfo Temperature = new FieldInfo("Temperature", 1);
        internal static readonly FieldInfo RootCause = new FieldInfo("RootCause", 1);
        internal static readonly FieldInfo TamperingState = new FieldInfo("TamperingState", 1);
        internal static readonly FieldInfo SectorNumber = new FieldInfo("SectorNumber", 1);
        /// <summary>
        /// XBias, YBias and ZBias are two bytes each, six together.
        /// </summary>
        internal static readonly FieldInfo XBias = new FieldInfo("XBias", 2);
        internal static readonly FieldInfo YBias = new FieldInfo("YBias", 2);
        internal static readonly FieldInfo ZBias = new FieldInfo("ZBias", 2);
        internal static readonly FieldInfo CalibSSN = new FieldInfo("CalibSSN", 2);
        internal static readonly FieldInfo Alert = new FieldInfo("Alert", 1);
        /// <summary>
        /// Nine two-byte entries, A11 through A33, take 18 bytes together.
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
        /// CalibData has a fixed two bytes while CalibPoints below it has none.
        /// </summary>
        internal static readonly FieldInfo CalibData = new FieldInfo("CalibData", 2);
        internal static readonly FieldInfo CalibPoints = new FieldInfo("CalibPoints");
        /// <summary>
        /// Code and SSN are two bytes; Strength and MSN are one.
        /// </summary>
        internal static readonly FieldInfo Code = new FieldInfo("Code", 2);
        internal static readonly FieldInfo Strength = new FieldInfo("Strength", 1);
        internal static readonly FieldInfo SSN = new FieldInfo("SSN", 2);
        internal static readonly FieldInfo MSN = new FieldInfo("MSN", 1);
        /// <summary>
        /// MaxX, MaxY and MaxZ are two bytes each, as are StartSpeed, EndSpeed and Duration below.
        /// </summary>
        internal static readonly FieldInfo MaxX = new FieldInfo("MaxX", 2);
        internal static readonly FieldInfo MaxY = new FieldInfo("MaxY", 2);
        internal static readonly FieldInfo MaxZ = new FieldInfo("MaxZ", 2);
        internal static readonly FieldInfo StartSpeed = new FieldInfo("StartSpeed", 2);
        internal static readonly FieldInfo EndSpeed = new FieldInfo("EndSpeed", 2);
        internal static readonly FieldInfo Duration = new FieldInfo("Duration", 2);
        /// <summary>
        /// DallasKey and DriverKey are eight bytes each, the width of a long or ulong field.
        /// </summary>
        internal static readonly FieldInfo DallasKey = new FieldInfo("DallasKey", 8);
        internal static readonly FieldInfo DriverKey = new FieldInfo("DriverKey", 8);
        internal static readonly FieldInfo DriverKeyType = new FieldInfo("DriverKeyType", 1);
        /// <summary>
        /// The member is DriverKeyAutoAssociate, but the name messages register and look up is
        /// AutoAssociate.
        /// </summary>
        internal static readonly FieldInfo DriverKeyAutoAssociate = new FieldInfo("AutoAssociate", 1);
        /// <summary>
        /// InstallStatus is one byte, FactoryStatus two.
        /// </summary>
        internal static readonly FieldInfo InstallStatus = new FieldInfo("InstallStatus", 1);
        internal static readonly FieldInfo FactoryStatus = new FieldInfo("FactoryStatus", 2);
        internal static readonly FieldInfo ProblemResults = new FieldInfo("ProblemResults", 1);
        /// <summary>
        /// Fixed at 43 bytes; nothing here ties a field class to it, so a message using it chooses
        /// the type.
        /// </summary>
        internal static readonly FieldInfo RMC = new FieldInfo("RMC", 43);
        /// <summary>
        /// XData, YData, ZData, SpeedData and TempData are two bytes each, ten together.
        /// </summary>
        internal static readonly FieldInfo XData = new FieldInfo("XData", 2);
        internal static readonly FieldInfo YData = new FieldInfo("YData", 2);
        internal static readonly FieldInfo ZData = new FieldInfo("ZData", 2);
        internal static readonly FieldInfo SpeedData = new FieldInfo("SpeedData", 2);
        internal static readonly FieldInfo TempData = new FieldInfo("TempData", 2);
        /// <summary>
        /// Four bytes, as wide as UnitId.
        /// </summary>
        internal static readonly FieldInfo TargetUnitId = new FieldInfo("TargetUnitId", 4);
        /// <summary>
        /// HostName and User are fixed 20-byte slots and HostPath a 256-byte one, so a message
        /// built from the three through UnitMessageFieldString's field-info constructor spends 296
        /// bytes on them whatever their values hold.
        /// </summary>
        internal static readonly FieldInfo HostName = new FieldInfo("HostName", 20);
        /// <summary>
        /// HostPort is two bytes, wide enough for any port number from 0 to 65535.
        /// </summary>
        internal static readonly FieldInfo HostPort = new FieldInfo("HostPort", 2);
        internal static readonly FieldInfo User = new FieldInfo("User", 20);
        /// <summary>
        /// 256 does not fit a byte but is well inside short, the type of FieldInfo.Size.
        /// </summary>
        internal static readonly FieldInfo HostPath = new FieldInfo("HostPath", 256);
        internal static readonly FieldInfo VSPVersion = new FieldInfo("VSPVersion", 2);
        /// <summary>
        /// Four bytes, matching a 32-bit CRC.
        /// </summary>
        internal static readonly FieldInfo CRC32 = new FieldInfo("CRC32", 4);
        /// <summary>
        /// Named Data like the Data entry above but with no size, so a message that looks fields up
        /// by name sees the same string for both.
        /// </summary>
        internal static readonly FieldInfo VSPData = new FieldInfo("Data");
        /// <summary>
        /// StartAddress is four bytes, ByteCount two and IsCommit one, seven bytes together.
        /// </summary>
        internal static readonly FieldInfo StartAddress = new FieldInfo("StartAddress", 4);
        internal static readonly FieldInfo ByteCount = new FieldInfo("ByteCount", 2);
        internal static readonly FieldInfo IsCommit = new FieldInfo("IsCommit", 1);
        /// <summary>
        /// Unsized, like MessageType and CalibPoints.
        /// </summary>
        internal static readonly FieldInfo ResponseData = new FieldInfo("ResponseData");
        /// <summary>
        /// AvgXBias, AvgYBias and AvgZBias mirror XBias, YBias and ZBias at two bytes each.
        /// </summary>
        internal static readonly FieldInfo AvgXBias = new FieldInfo("AvgXBias", 2);
        internal static readonly FieldInfo AvgYBias = new FieldInfo("AvgYBias", 2);
        internal static readonly FieldInfo AvgZBias = new FieldInfo("AvgZBias", 2);
        internal static readonly FieldInfo SystemState = new FieldInfo("SystemState", 1);
        /// <summary>
        /// The four average entries are two bytes each, eight in all.
        /// </summary>
        internal static readonly FieldInfo XAvgPos = new FieldInfo("XAvgPos", 2);
        internal static readonly FieldInfo XAvgNeg = new FieldInfo("XAvgNeg", 2);
        internal static readonly FieldInfo YAvgPos = new FieldInfo("YAvgPos", 2);
        internal static readonly FieldInfo YAvgNeg = new FieldInfo("YAvgNeg", 2);
        /// <summary>
        /// SampleRate takes four bytes here, the same as AccSampleRate further down.
        /// </summary>
        internal static readonly FieldInfo SampleRate = new FieldInfo("SampleRate", 4);
        internal static readonly FieldInfo AvgSpeed = new FieldInfo("AvgSpeed", 2);
        internal static readonly FieldInfo VarSpeed = new FieldInfo("VarSpeed", 2);
        internal static readonly FieldInfo MaxSpeed = new FieldInfo("MaxSpeed", 2);
        /// <summary>
        /// AckFlag, FlashAddress, WriteDataLength and ChecksumStatus add 1 + 4 + 2 + 1 = 8 bytes to
        /// the write-ack message's constant size.
        /// </summary>
        internal static readonly FieldInfo AckFlag = new FieldInfo("AckFlag", 1);
        /// <summary>
        /// U2HWriteAckMessage writes this entry with a uint field, four bytes like the size here.
        /// </summary>
        internal static readonly FieldInfo FlashAddress = new FieldInfo("FlashAddress", 4);
        internal static readonly FieldInfo WriteDataLength = new FieldInfo("WriteDataLength", 2);
        /// <summary>
        /// WriteData carries no size.
        /// </summary>
        internal static readonly FieldInfo WriteData = new FieldInfo("WriteData");
        internal static readonly FieldInfo ChecksumStatus = new FieldInfo("ChecksumStatus", 1);
        internal static readonly FieldInfo DriverStatus = new FieldInfo("DriverStatus", 1);
        /// <summary>
        /// IMEIHashCode is 16 bytes, AssignedUnitId matches UnitId's four, UnitSN is 10 and
        /// UnitIMSI 20.
        /// </summary>
        internal static readonly FieldInfo IMEIHashCode = new FieldInfo("IMEIHashCode", 16);
        internal static readonly FieldInfo AssignedUnitId = new FieldInfo("AssignedUnitId", 4);
        internal static readonly FieldInfo UnitSN = new FieldInfo("UnitSN", 10);
        internal static readonly FieldInfo UnitIMSI = new FieldInfo("UnitIMSI", 20);
        /// <summary>
        /// Four bytes, the same width as UnitId and CRC32.
        /// </summary>
        internal static readonly FieldInfo FirmwareVersion = new FieldInfo("FirmwareVersion", 4);

        // Names the messages use that the table lacked; sizes from the field class each is
        // written with (or v5.7's table); no file gives the sample buffer sizes (see README).
        internal static readonly FieldInfo AccSampleRate = new FieldInfo("AccSampleRate", 4);
        /// <summary>
        /// AggregatedHeading and AggregatedSpeed take two bytes; the gap and LGD entries take one
        /// each.
        /// </summary>
        internal static readonly FieldInfo AggregatedHeading = new FieldInfo("AggregatedHeading", 2);
        internal static readonly FieldInfo AggregatedLatGap = new FieldInfo("AggregatedLatGap", 1);
        internal static readonly FieldInfo AggregatedLatLGD = new FieldInfo("AggregatedLatLGD", 1);
        internal static readonly FieldInfo AggregatedLonGap = new FieldInfo("AggregatedLonGap", 1);
        internal static readonly FieldInfo AggregatedLonLGD = new FieldInfo("AggregatedLonLGD", 1);
        /// <summary>
        /// The explicit -1 gives the same value as omitting the size.
        /// </summary>
        internal static readonly FieldInfo AggregatedRawData = new FieldInfo("AggregatedRawData", -1);
        internal static readonly FieldInfo AggregatedSpeed = new FieldInfo("AggregatedSpeed", 2);
        internal static readonly FieldInfo AggregatedTimeGap = new FieldInfo("AggregatedTimeGap", 1);
        internal static readonly FieldInfo AlertGroup = new FieldInfo("AlertGroup", 1);
        /// <summary>
        /// AnchorLocationData is 16 bytes, shorter than the 19 of LocationData, StartLocationData,
        /// EndLocationData and MaxLocationData and longer than SLocationData's 14.
        /// </summary>
        internal static readonly FieldInfo AnchorLocationData = new FieldInfo("AnchorLocationData", 16);
        internal static readonly FieldInfo ButtonPressed = new FieldInfo("ButtonPressed", 1);
        internal static readonly FieldInfo CSQ = new FieldInfo("CSQ", 1);
        internal static readonly FieldInfo CalibX = new FieldInfo("CalibX", 2);
        internal static readonly FieldInfo CalibY = new FieldInfo("CalibY", 2);
        internal static readonly FieldInfo CollisionMode = new FieldInfo("CollisionMode", 1);
        internal static readonly FieldInfo CollisionType = new FieldInfo("CollisionType", 1);
        internal static readonly FieldInfo DBVersion = new FieldInfo("DBVersion", 2);
        /// <summary>
        /// Two two-byte block lengths, four bytes for the pair.
        /// </summary>
        internal static readonly FieldInfo DataBlockLength1 = new FieldInfo("DataBlockLength1", 2);
        internal static readonly FieldInfo DataBlockLength2 = new FieldInfo("DataBlockLength2", 2);
        internal static readonly FieldInfo Distance = new FieldInfo("Distance", 2);
        internal static readonly FieldInfo DistanceToCenter = new FieldInfo("DistanceToCenter", 2);
        internal static readonly FieldInfo DriversDbVersion = new FieldInfo("DriversDbVersion", 2);
        /// <summary>
        /// EcmData, like AggregatedRawData, LogDebugData, RFNetDiag, RFNodeHealth and
        /// TripHealthData, is given -1 explicitly.
        /// </summary>
        internal static readonly FieldInfo EcmData = new FieldInfo("EcmData", -1);
        internal static readonly FieldInfo EndLocationData = new FieldInfo("EndLocationData", 19);
        internal static readonly FieldInfo EventDuration = new FieldInfo("EventDuration", 2);
        internal static readonly FieldInfo EventSerialNumber = new FieldInfo("EventSerialNumber", 2);
        /// <summary>
        /// EventType is one byte; EventDuration and EventSerialNumber are two.
        /// </summary>
        internal static readonly FieldInfo EventType = new FieldInfo("EventType", 1);
        internal static readonly FieldInfo GpsHdop = new FieldInfo("GpsHdop", 1);
        internal static readonly FieldInfo Heading = new FieldInfo("Heading", 1);
        internal static readonly FieldInfo IdlingSerialNumber = new FieldInfo("IdlingSerialNumber", 2);
        internal static readonly FieldInfo IgnitionStatus = new FieldInfo("IgnitionStatus", 1);
        /// <summary>
        /// Three two-byte gravity entries, one per axis name, six bytes in all.
        /// </summary>
        internal static readonly FieldInfo IntAccGravityX = new FieldInfo("IntAccGravityX", 2);
        internal static readonly FieldInfo IntAccGravityY = new FieldInfo("IntAccGravityY", 2);
        internal static readonly FieldInfo IntAccGravityZ = new FieldInfo("IntAccGravityZ", 2);
        internal static readonly FieldInfo IntAccSamplingRate = new FieldInfo("IntAccSamplingRate", 1);
        /// <summary>
        /// IntAccXSamples, IntAccYSamples and IntAccZSamples are 20 bytes each, 60 for the three.
        /// </summary>
        internal static readonly FieldInfo IntAccXSamples = new FieldInfo("IntAccXSamples", 20);
        internal static readonly FieldInfo IntAccYSamples = new FieldInfo("IntAccYSamples", 20);
        internal static readonly FieldInfo IntAccZSamples = new FieldInfo("IntAccZSamples", 20);
        /// <summary>
        /// LandmarkHeading and LandmarkRadius are one byte, LandmarkId two.
        /// </summary>
        internal static readonly FieldInfo LandmarkHeading = new FieldInfo("LandmarkHeading", 1);
        internal static readonly FieldInfo LandmarkId = new FieldInfo("LandmarkId", 2);
        internal static readonly FieldInfo LandmarkRadius = new FieldInfo("LandmarkRadius", 1);
        /// <summary>
        /// Latitude and Longitude are four bytes each.
        /// </summary>
        internal static readonly FieldInfo Latitude = new FieldInfo("Latitude", 4);
        internal static readonly FieldInfo LightsTestByte = new FieldInfo("LightsTestByte", 1);
        internal static readonly FieldInfo LiveIdlingStatus = new FieldInfo("LiveIdlingStatus", 1);
        internal static readonly FieldInfo LocationData = new FieldInfo("LocationData", 19);
        internal static readonly FieldInfo LogDebugData = new FieldInfo("LogDebugData", -1);
        internal static readonly FieldInfo Longitude = new FieldInfo("Longitude", 4);
        /// <summary>
        /// The ME entries are one byte each except MEEventDuration and MEHeadwayAvg, which are two.
        /// </summary>
        internal static readonly FieldInfo MEDeviceNum = new FieldInfo("MEDeviceNum", 1);
        internal static readonly FieldInfo MEEventDuration = new FieldInfo("MEEventDuration", 2);
        internal static readonly FieldInfo MEHeadwayAvg = new FieldInfo("MEHeadwayAvg", 2);
        internal static readonly FieldInfo MEHeadwayMin = new FieldInfo("MEHeadwayMin", 1);
        internal static readonly FieldInfo MELowVisibility = new FieldInfo("MELowVisibility", 1);
        internal static readonly FieldInfo MERightLeft = new FieldInfo("MERightLeft", 1);
        internal static readonly FieldInfo MESeverity = new FieldInfo("MESeverity", 1);
        internal static readonly FieldInfo MESpeed = new FieldInfo("MESpeed", 1);
        internal static readonly FieldInfo MESpeedAvg = new FieldInfo("MESpeedAvg", 1);
        internal static readonly FieldInfo MEStatus = new FieldInfo("MEStatus", 1);
        internal static readonly FieldInfo MaxLocationData = new FieldInfo("MaxLocationData", 19);
        internal static readonly FieldInfo MnvXEvent = new FieldInfo("MnvXEvent", 1);
        internal static readonly FieldInfo MnvYEvent = new FieldInfo("MnvYEvent", 1);
        internal static readonly FieldInfo NumGpsSats = new FieldInfo("NumGpsSats", 1);
        internal static readonly FieldInfo PanicButtonMessageType = new FieldInfo("PanicButtonMessageType", 1);
        internal static readonly FieldInfo PercentTimeInEcoSpeed = new FieldInfo("PercentTimeInEcoSpeed", 2);
        internal static readonly FieldInfo PercentTimeInXNegAcc = new FieldInfo("PercentTimeInXNegAcc", 2);
        /// <summary>
        /// PowerSample is four bytes, twice Voltage and VoltageAvg.
        /// </summary>
        internal static readonly FieldInfo PowerSample = new FieldInfo("PowerSample", 4);
        internal static readonly FieldInfo RFNetDiag = new FieldInfo("RFNetDiag", -1);
        internal static readonly FieldInfo RFNodeHealth = new FieldInfo("RFNodeHealth", -1);
        internal static readonly FieldInfo RTGPSSpeed = new FieldInfo("RTGPSSpeed", 1);
        internal static readonly FieldInfo SLocationData = new FieldInfo("SLocationData", 14);
        /// <summary>
        /// The three Sample entries are 20 bytes each, the same as the IntAcc sample entries.
        /// </summary>
        internal static readonly FieldInfo Sample10thDegreeY = new FieldInfo("Sample10thDegreeY", 20);
        internal static readonly FieldInfo Sample10thDegreeZ = new FieldInfo("Sample10thDegreeZ", 20);
        internal static readonly FieldInfo Sample80thDegreeX = new FieldInfo("Sample80thDegreeX", 20);
        internal static readonly FieldInfo Source = new FieldInfo("Source", 1);
        /// <summary>
        /// Speed is two bytes; SpeedByte, SpeedLimit and RTGPSSpeed hold one.
        /// </summary>
        internal static readonly FieldInfo Speed = new FieldInfo("Speed", 2);
        internal static readonly FieldInfo SpeedByte = new FieldInfo("SpeedByte", 1);
        internal static readonly FieldInfo SpeedLimit = new FieldInfo("SpeedLimit", 1);
        internal static readonly FieldInfo SpeedLimitType = new FieldInfo("SpeedLimitType", 1);
        /// <summary>
        /// A single ten-byte entry rather than several speed fields.
        /// </summary>
        internal static readonly FieldInfo SpeedsBeforeEvent = new FieldInfo("SpeedsBeforeEvent", 10);
        internal static readonly FieldInfo StartLocationData = new FieldInfo("StartLocationData", 19);
        internal static readonly FieldInfo SystemActive = new FieldInfo("SystemActive", 1);
        internal static readonly FieldInfo SystemStatusBitmap = new FieldInfo("SystemStatusBitmap", 1);
        internal static readonly FieldInfo TimeParked = new FieldInfo("TimeParked", 2);
        /// <summary>
        /// Four bytes here, while TimeStampField encodes six and U2HWriteAckMessage adds a literal
        /// 6 for its timestamp instead of reading this entry.
        /// </summary>
        internal static readonly FieldInfo TimeStamp = new FieldInfo("TimeStamp", 4);
        /// <summary>
        /// The four Trigger entries are two bytes each.
        /// </summary>
        internal static readonly FieldInfo TreeNode = new FieldInfo("TreeNode", 2);
        internal static readonly FieldInfo TriggerAccelerationLatency = new FieldInfo("TriggerAccelerationLatency", 2);
        internal static readonly FieldInfo TriggerAccelerationSum = new FieldInfo("TriggerAccelerationSum", 2);
        internal static readonly FieldInfo TriggerLocationLatency = new FieldInfo("TriggerLocationLatency", 2);
        internal static readonly FieldInfo TriggerThreshold = new FieldInfo("TriggerThreshold", 2);
        internal static readonly FieldInfo TripHealthData = new FieldInfo("TripHealthData", -1);
        internal static readonly FieldInfo ValidGpsSampleCount = new FieldInfo("ValidGpsSampleCount", 2);
        internal static readonly FieldInfo VarAccX = new FieldInfo("VarAccX", 2);
        internal static readonly FieldInfo Voltage = new FieldInfo("Voltage", 2);
        internal static readonly FieldInfo VoltageAvg = new FieldInfo("VoltageAvg", 2);
        internal static readonly FieldInfo XNegAcc = new FieldInfo("XNegAcc", 2);


        /// <summary>
        /// Implements IFieldInfo with a name and a size fixed at construction; the private setters
        /// keep every shared static instance unchanged for the program's lifetime.
        /// </summary>
        internal class FieldInfo : IFieldInfo
        {
            /// <summary>
            /// Size is a short, so integer literals such as 256 convert implicitly as constants in
            /// range, and a literal above 32767 would not compile.
            /// </summary>
            public FieldInfo(
                string sName,
                short shSize = -1)
            {
                Name = sName;
                // A missing size stays at -1; nothing here checks for zero or other negative
                // values.
                Size = shSize;
            }

            public string Name { get; private set; }

            public short Size { get; private set; }
        }
    }
}
