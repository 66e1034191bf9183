/*
 * Builds one process-wide table of device parameter descriptors. Each descriptor gets a display
 * name, an address made by adding a fixed offset to one of two base constants, a security level,
 * several flags and, for numeric kinds, a pair of limit values. Ordinary entries use the per-type
 * public constructors and the BASE_ADDRESS region, while entries built through CreateInternal use
 * the INTERNAL_PARM_BASE_ADDRESS region. The private constructor and the static Factory field make
 * Factory the only instance, so every caller shares the same descriptor objects. The offsets imply
 * a byte-packed layout in which an entry usually starts where the previous one's width ends.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Param;
// String and ushort-array parameters take v6's and v5's classes, which have the shape used here.
using UnitParameterString = SOLRINEX.Framework.Protocol.Unit.v6.Message.Param.UnitParameterString;
using UnitParameterArrayOfUShort = SOLRINEX.Framework.Protocol.Unit.v5.Message.Param.UnitParameterArrayOfUShort;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Parameters
{
    /// <summary>
    /// All descriptors are instance fields set by field initializers. C# runs these in declaration
    /// order before the empty constructor body. An initializer may use the two constants, but
    /// referring to another instance field in an initializer is a compile error, so one descriptor
    /// cannot be derived from another here. Declaration order does not follow address order. Before
    /// adding an entry, check every offset in its region, not just the neighbouring lines.
    /// </summary>
    public class UnitParameterFactory
    {
        /// <summary>
        /// Constant arithmetic is checked at compile time, so any BASE_ADDRESS + offset sum past
        /// int.MaxValue would fail to build rather than wrap. The highest ordinary offset used is
        /// 0x0232, which gives 0x5000FE32. That is well inside the int range.
        /// </summary>
        private const int BASE_ADDRESS = 0x5000FC00;
        /// <summary>
        /// 0x5000FC00 + 0x063C = 0x5001023C. Offsets passed to CreateInternal are added to this
        /// value, not to BASE_ADDRESS. For example, CSQValue3 at internal offset 0x03A1 lands at
        /// 0x500105DD. Every ordinary entry ends at or below 0x5000FE32, so the ordinary and
        /// internal regions do not meet.
        /// </summary>
        private const int INTERNAL_PARM_BASE_ADDRESS = BASE_ADDRESS + 0x063C;

        /// <summary>
        /// Offsets count bytes from BASE_ADDRESS. This ushort takes 0x0000 and 0x0001, so CalibX
        /// begins at 0x0002 and the next two ushorts step by 2 to 0x0006. The limit pair here is 0
        /// and 65535, which spans the whole ushort. Entries without a narrower limit use the full
        /// span of their type in the same way.
        /// </summary>
        public readonly IUnitParameter FirstPowerUp = new UnitParameterUShort("FirstPowerUp", BASE_ADDRESS + 0x0000, false, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter CalibX = new UnitParameterUShort("CalibX", BASE_ADDRESS + 0x0002, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter CalibY = new UnitParameterUShort("CalibY", BASE_ADDRESS + 0x0004, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter CalibZ = new UnitParameterUShort("CalibZ", BASE_ADDRESS + 0x0006, false, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        /// <summary>
        /// A uint takes four bytes, 0x0008 through 0x000B, so SessionTimeout starts at 0x000C. The
        /// upper limit is uint.MaxValue, which is the full unsigned 32-bit span.
        /// </summary>
        public readonly IUnitParameter UnitId = new UnitParameterUInt("UnitId", BASE_ADDRESS + 0x0008, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter SessionTimeout = new UnitParameterByte("SessionTimeout", BASE_ADDRESS + 0x000C, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        /// <summary>
        /// This is the first entry whose limit pair, 1 and 9, is narrower than its type's full span
        /// of 0 to 255. It is also the first entry with a security level other than NoAccess. Zero
        /// falls outside this pair.
        /// </summary>
        public readonly IUnitParameter SystemMode = new UnitParameterByte("SystemMode", BASE_ADDRESS + 0x000D, true, ParameterSecurityLevel.Daf, 1, 9, false, true, false);
        public readonly IUnitParameter DallasBuzzerTimer = new UnitParameterByte("DallasBuzzerTimer", BASE_ADDRESS + 0x000E, true, ParameterSecurityLevel.Dallas, 0, 255, false, true, true);
        /// <summary>
        /// The ushort sits at the odd offset 0x000F and covers 0x000F and 0x0010, with BuzzerFlag
        /// at 0x0011. Offsets are not aligned to the value width anywhere in this table; the layout
        /// is packed byte by byte.
        /// </summary>
        public readonly IUnitParameter SoftwareVersion = new UnitParameterUShort("SoftwareVersion", BASE_ADDRESS + 0x000F, false, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        /// <summary>
        /// BuzzerFlag passes 0 and 1 as its limit pair and uses the Daf level. Several other
        /// single-byte entries further down use the same 0 and 1 pair.
        /// </summary>
        public readonly IUnitParameter BuzzerFlag = new UnitParameterByte("BuzzerFlag", BASE_ADDRESS + 0x0011, true, ParameterSecurityLevel.Daf, 0, 1, false, true, false);
        public readonly IUnitParameter Sensitivity = new UnitParameterByte("Sensitivity", BASE_ADDRESS + 0x0012, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        /// <summary>
        /// The limit pair stops at 250 rather than 255. Values 251 through 255 therefore fall
        /// outside it even though a byte can hold them.
        /// </summary>
        public readonly IUnitParameter SpeedAlert = new UnitParameterByte("SpeedAlert", BASE_ADDRESS + 0x0013, true, ParameterSecurityLevel.Dallas, 0, 250, false, true, true);
        public readonly IUnitParameter SpeedBuzzer = new UnitParameterByte("SpeedBuzzer", BASE_ADDRESS + 0x0014, true, ParameterSecurityLevel.Dallas, 0, 1, false, true, true);
        /// <summary>
        /// This ushort at 0x0015 and 0x0016 is the first entry with the System security level.
        /// HostPort follows at 0x0017.
        /// </summary>
        public readonly IUnitParameter GPSTrackingInterval = new UnitParameterUShort("GPSTrackingInterval", BASE_ADDRESS + 0x0015, true, ParameterSecurityLevel.System, 0, 65535, false, true, true);
        public readonly IUnitParameter HostPort = new UnitParameterUShort("HostPort", BASE_ADDRESS + 0x0017, true, ParameterSecurityLevel.Daf, 0, 65535, false, true, false);
        /// <summary>
        /// For strings, the third argument matches the bytes the layout gives each one. HostIP at
        /// 0x19 plus 40 gives 0x41, where APN begins. APN plus 64 gives 0x81, where UserName
        /// begins. UserName plus 31 gives 0xA0, where Password begins. Changing one length without
        /// moving the later offsets would make entries overlap.
        /// </summary>
        public readonly IUnitParameter HostIP = new UnitParameterString("HostIP", BASE_ADDRESS + 0x0019, 40, true, ParameterSecurityLevel.Daf, false, true, false);
        public readonly IUnitParameter APN = new UnitParameterString("APN", BASE_ADDRESS + 0x0041, 64, true, ParameterSecurityLevel.Daf, false, true, false);
        public readonly IUnitParameter UserName = new UnitParameterString("UserName", BASE_ADDRESS + 0x81, 31, true, ParameterSecurityLevel.Daf, false, true, false);
        public readonly IUnitParameter Password = new UnitParameterString("Password", BASE_ADDRESS + 0x00A0, 8, true, ParameterSecurityLevel.Daf, false, true, false);
        /// <summary>
        /// Nine signed 16-bit entries, A11 through A33 in row order, start at 0xA9 and step by 2.
        /// 0xA9 + 9 × 2 = 0xBB, which is where SessionNumber begins. Their limit pair,
        /// short.MinValue to short.MaxValue, covers the full signed range.
        /// </summary>
        public readonly IUnitParameter SvdMatrixA11 = new UnitParameterShort("SvdMatrixA11", BASE_ADDRESS + 0x00A9, true, ParameterSecurityLevel.NoAccess, short.MinValue, short.MaxValue, false, true, false);
        public readonly IUnitParameter SvdMatrixA12 = new UnitParameterShort("SvdMatrixA12", BASE_ADDRESS + 0x00AB, true, ParameterSecurityLevel.NoAccess, short.MinValue, short.MaxValue, false, true, false);
        public readonly IUnitParameter SvdMatrixA13 = new UnitParameterShort("SvdMatrixA13", BASE_ADDRESS + 0x00AD, true, ParameterSecurityLevel.NoAccess, short.MinValue, short.MaxValue, false, true, false);
        public readonly IUnitParameter SvdMatrixA21 = new UnitParameterShort("SvdMatrixA21", BASE_ADDRESS + 0x00AF, true, ParameterSecurityLevel.NoAccess, short.MinValue, short.MaxValue, false, true, false);
        public readonly IUnitParameter SvdMatrixA22 = new UnitParameterShort("SvdMatrixA22", BASE_ADDRESS + 0x00B1, true, ParameterSecurityLevel.NoAccess, short.MinValue, short.MaxValue, false, true, false);
        public readonly IUnitParameter SvdMatrixA23 = new UnitParameterShort("SvdMatrixA23", BASE_ADDRESS + 0x00B3, true, ParameterSecurityLevel.NoAccess, short.MinValue, short.MaxValue, false, true, false);
        public readonly IUnitParameter SvdMatrixA31 = new UnitParameterShort("SvdMatrixA31", BASE_ADDRESS + 0x00B5, true, ParameterSecurityLevel.NoAccess, short.MinValue, short.MaxValue, false, true, false);
        public readonly IUnitParameter SvdMatrixA32 = new UnitParameterShort("SvdMatrixA32", BASE_ADDRESS + 0x00B7, true, ParameterSecurityLevel.NoAccess, short.MinValue, short.MaxValue, false, true, false);
        public readonly IUnitParameter SvdMatrixA33 = new UnitParameterShort("SvdMatrixA33", BASE_ADDRESS + 0x00B9, true, ParameterSecurityLevel.NoAccess, short.MinValue, short.MaxValue, false, true, false);
        /// <summary>
        /// This ushort covers 0xBB and 0xBC. TreeVersion and TreeCS then take single bytes at 0xBD
        /// and 0xBE, and FilterAvgInterval is a ushort at 0xBF and 0xC0.
        /// </summary>
        public readonly IUnitParameter SessionNumber = new UnitParameterUShort("SessionNumber", BASE_ADDRESS + 0x00BB, false, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter TreeVersion = new UnitParameterByte("TreeVersion", BASE_ADDRESS + 0x00BD, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        public readonly IUnitParameter TreeCS = new UnitParameterByte("TreeCS", BASE_ADDRESS + 0x00BE, false, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        public readonly IUnitParameter FilterAvgInterval = new UnitParameterUShort("FilterAvgInterval", BASE_ADDRESS + 0x00BF, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        /// <summary>
        /// A uint at 0xC1 covers 0xC1 through 0xC4, leaving 0xC5 for WorkingMode. Like
        /// FirstPowerUp, CalibZ and SoftwareVersion, it passes false in the flag right after the
        /// address.
        /// </summary>
        public readonly IUnitParameter AggregatesOdometer = new UnitParameterUInt("AggregatesOdometer", BASE_ADDRESS + 0x00C1, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        /// <summary>
        /// The limit pair 0 to 5 and the Daf level are the entry's own settings. Nothing in this
        /// table ties them to SystemMode's 1 to 9.
        /// </summary>
        public readonly IUnitParameter WorkingMode = new UnitParameterByte("WorkingMode", BASE_ADDRESS + 0x00C5, true, ParameterSecurityLevel.Daf, 0, 5, false, true, false);
        /// <summary>
        /// ModemId at 0xC6 with length 15 ends before 0xD5, where SimId starts. SimId with length
        /// 20 ends before 0xE9, the next ordinary offset. Both strings pass false in the flag after
        /// the address, while the host connection strings above pass true.
        /// </summary>
        public readonly IUnitParameter ModemId = new UnitParameterString("ModemId", BASE_ADDRESS + 0x00C6, 15, false, ParameterSecurityLevel.NoAccess, false, true, false);
        public readonly IUnitParameter SimId = new UnitParameterString("SimId", BASE_ADDRESS + 0x00D5, 20, false, ParameterSecurityLevel.NoAccess, false, true, false);
        /// <summary>
        /// The limit pair 0 to 10 is one of the narrowest for a single byte in this table.
        /// </summary>
        public readonly IUnitParameter PowerDownPollingPeriod = new UnitParameterByte("PowerDownPollingPeriod", BASE_ADDRESS + 0x00E9, true, ParameterSecurityLevel.NoAccess, 0, 10, false, true, false);
        public readonly IUnitParameter MnvBlinkingDuration = new UnitParameterByte("MnvBlinkingDuration", BASE_ADDRESS + 0x00EA, true, ParameterSecurityLevel.Dallas, 0, 255, false, true, true);
        public readonly IUnitParameter InstallationTimeout = new UnitParameterByte("InstallationTimeout", BASE_ADDRESS + 0x00EB, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        public readonly IUnitParameter BiasX = new UnitParameterUShort("BiasX", BASE_ADDRESS + 0x00EC, false, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter BiasY = new UnitParameterUShort("BiasY", BASE_ADDRESS + 0x00EE, false, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter TempratureCompensationEnable = new UnitParameterUShort("TempratureCompensationEnable", BASE_ADDRESS + 0x00F0, false, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter AbnormalSpeedLimit = new UnitParameterByte("AbnormalSpeedLimit", BASE_ADDRESS + 0x00F2, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        public readonly IUnitParameter SpeedGap = new UnitParameterByte("SpeedGap", BASE_ADDRESS + 0x00F3, true, ParameterSecurityLevel.Dallas, 0, 255, false, true, true);
        /// <summary>
        /// RedScore's lower limit, 21, is one above YellowScore's lower limit, 20, and both share
        /// the upper limit 80. Each entry holds only its own pair. Nothing here requires RedScore's
        /// value to exceed YellowScore's.
        /// </summary>
        public readonly IUnitParameter YellowScore = new UnitParameterByte("YellowScore", BASE_ADDRESS + 0x00F4, true, ParameterSecurityLevel.NoAccess, 20, 80, false, true, true);
        public readonly IUnitParameter RedScore = new UnitParameterByte("RedScore", BASE_ADDRESS + 0x00F5, true, ParameterSecurityLevel.NoAccess, 21, 80, false, true, true);
        /// <summary>
        /// ScoreReduceTime allows 10 to 180, and ScoreReduceValue on the next line allows 1 to 20.
        /// Zero lies outside both pairs.
        /// </summary>
        public readonly IUnitParameter ScoreReduceTime = new UnitParameterByte("ScoreReduceTime", BASE_ADDRESS + 0x00F6, true, ParameterSecurityLevel.NoAccess, 10, 180, false, true, true);
        public readonly IUnitParameter ScoreReduceValue = new UnitParameterByte("ScoreReduceValue", BASE_ADDRESS + 0x00F7, true, ParameterSecurityLevel.NoAccess, 1, 20, false, true, true);
        /// <summary>
        /// CalibProcessOnOff is limited to 0 and 1. CalibDataOnOff, next to it, keeps the full byte
        /// span of 0 to 255 even though its name follows the same pattern. Go by the limit pair,
        /// not the name.
        /// </summary>
        public readonly IUnitParameter CalibProcessOnOff = new UnitParameterByte("CalibProcessOnOff", BASE_ADDRESS + 0x00F8, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, true);
        public readonly IUnitParameter CalibDataOnOff = new UnitParameterByte("CalibDataOnOff", BASE_ADDRESS + 0x00F9, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        public readonly IUnitParameter MatrixDataOnOff = new UnitParameterByte("MatrixDataOnOff", BASE_ADDRESS + 0x00FA, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, false);
        public readonly IUnitParameter AdUdFlag = new UnitParameterByte("AdUdFlag", BASE_ADDRESS + 0x00FB, true, ParameterSecurityLevel.Daf, 0, 1, false, true, false);
        /// <summary>
        /// This ushort covers 0xFC and 0xFD. The entries for 0xFE through 0x0103 (ProfileVersion,
        /// DurationBetweenTrips and TripSeperatorStartTime) are declared further down.
        /// GreenEventsEnable at 0x0104 follows on the next line.
        /// </summary>
        public readonly IUnitParameter NoComResetTimer = new UnitParameterUShort("NoComResetTimer", BASE_ADDRESS + 0x00FC, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        public readonly IUnitParameter GreenEventsEnable = new UnitParameterByte("GreenEventsEnable", BASE_ADDRESS + 0x0104, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, true);
        public readonly IUnitParameter SpeakerGainLevel = new UnitParameterByte("SpeakerGainLevel", BASE_ADDRESS + 0x00BD, true, ParameterSecurityLevel.Dallas, 0, 100, false, true, false);
        public readonly IUnitParameter AccXDeltaBetweenSamples = new UnitParameterByte("AccXDeltaBetweenSamples", BASE_ADDRESS + 0x00EC, true, ParameterSecurityLevel.Daf, 0, 255, false, true, true);
        public readonly IUnitParameter AccXSlopeBiasRange = new UnitParameterByte("AccXSlopeBiasRange", BASE_ADDRESS + 0x00ED, true, ParameterSecurityLevel.Daf, 0, 255, false, true, true);
        public readonly IUnitParameter AccXDeltaFromMedian = new UnitParameterByte("AccXDeltaFromMedian", BASE_ADDRESS + 0x00EE, true, ParameterSecurityLevel.Daf, 0, 255, false, true, true);
        public readonly IUnitParameter AccXCountBetweenTwoSamples = new UnitParameterByte("AccXCountBetweenTwoSamples", BASE_ADDRESS + 0x00EF, true, ParameterSecurityLevel.Daf, 0, 255, false, true, true);
        public readonly IUnitParameter GpsMultFactor = new UnitParameterByte("GPSMultFactor", BASE_ADDRESS + 0x00F0, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        public readonly IUnitParameter AccVarShape = new UnitParameterByte("AccVarShape", BASE_ADDRESS + 0x00F1, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        /// <summary>
        /// The name string passed is DriverIdInBP, spelled differently from the field. Any lookup
        /// by the descriptor's name must use that spelling.
        /// </summary>
        public readonly IUnitParameter DriverIdInBp = new UnitParameterByte("DriverIdInBP", BASE_ADDRESS + 0x0105, true, ParameterSecurityLevel.Dallas, 0, 1, false, true, true);
        /// <summary>
        /// IgnitionMode allows 0 to 2 and uses the System level. It is one of the few ignition
        /// entries not left at NoAccess.
        /// </summary>
        public readonly IUnitParameter IgnitionMode = new UnitParameterByte("IgnitionMode", BASE_ADDRESS + 0x0106, true, ParameterSecurityLevel.System, 0, 2, false, true, true);
        public readonly IUnitParameter IgnitionOffVoltageLevel = new UnitParameterByte("IgnitionOffVoltageLevel", BASE_ADDRESS + 0x0107, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        public readonly IUnitParameter IgnitionOnVoltageLevel = new UnitParameterByte("IgnitionOnVoltageLevel", BASE_ADDRESS + 0x0108, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        /// <summary>
        /// The limit pair is written in hex: 0x3 and 0xC are 3 and 12. Values 0 to 2 and 13 to 255
        /// lie outside it.
        /// </summary>
        public readonly IUnitParameter GpsMinSatNum = new UnitParameterByte("GpsMinSatNum", BASE_ADDRESS + 0x0109, true, ParameterSecurityLevel.NoAccess, 0x3, 0xC, false, true, false);
        /// <summary>
        /// The name string is MaxTimeBetweenEvToGPS, which differs in case from the field name.
        /// </summary>
        public readonly IUnitParameter MaxTimeBetweenEvToGps = new UnitParameterByte("MaxTimeBetweenEvToGPS", BASE_ADDRESS + 0x010A, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        /// <summary>
        /// Two uints sit at 0x010B through 0x010E and 0x010F through 0x0112, followed by single
        /// bytes at 0x0113 and 0x0114. Two more uints then cover 0x0115 through 0x011C, which puts
        /// IgnitionOnDeltaV at 0x011D.
        /// </summary>
        public readonly IUnitParameter TypicalSensitivityFactor = new UnitParameterUInt("TypicalSensitivityFactor", BASE_ADDRESS + 0x010B, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter AccSampleCount = new UnitParameterUInt("AccSampleCount", BASE_ADDRESS + 0x010F, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter SensitivityFactorEn = new UnitParameterByte("SensitivityFactorEn", BASE_ADDRESS + 0x0113, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, false);
        /// <summary>
        /// AccXSmoothExpMult is capped at 100 and uses the System level. Its Y counterpart,
        /// declared further down with the same cap, uses the Daf level.
        /// </summary>
        public readonly IUnitParameter AccXSmoothExpMult = new UnitParameterByte("AccXSmoothExpMult", BASE_ADDRESS + 0x0114, true, ParameterSecurityLevel.System, 0, 100, false, true, true);
        public readonly IUnitParameter MaxEigenValueMult = new UnitParameterUInt("MaxEigenValueMult", BASE_ADDRESS + 0x0115, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter MaxEigenValueAdd = new UnitParameterUInt("MaxEigenValueAdd", BASE_ADDRESS + 0x0119, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        /// <summary>
        /// The delta V pair allows 1 to 40, and the two delta T entries that follow allow 1 to 10.
        /// Zero is outside all four pairs.
        /// </summary>
        public readonly IUnitParameter IgnitionOnDeltaV = new UnitParameterByte("IgnitionOnDeltaV", BASE_ADDRESS + 0x011D, true, ParameterSecurityLevel.NoAccess, 1, 40, false, true, false);
        public readonly IUnitParameter IgnitionOffDeltaV = new UnitParameterByte("IgnitionOffDeltaV", BASE_ADDRESS + 0x011E, true, ParameterSecurityLevel.NoAccess, 1, 40, false, true, false);
        public readonly IUnitParameter IgnitionOnDeltaT = new UnitParameterByte("IgnitionOnDeltaT", BASE_ADDRESS + 0x011F, true, ParameterSecurityLevel.NoAccess, 1, 10, false, true, false);
        public readonly IUnitParameter IgnitionOffDeltaT = new UnitParameterByte("IgnitionOffDeltaT", BASE_ADDRESS + 0x0120, true, ParameterSecurityLevel.NoAccess, 1, 10, false, true, false);
        /// <summary>
        /// Two ushorts cover 0x0121 through 0x0124. That leaves 0x0125 for the single byte
        /// PdTime2SleepWhileIgnitionOn and 0x0126 for HwVersionNumber.
        /// </summary>
        public readonly IUnitParameter IgnitionOnCheckpointAmount = new UnitParameterUShort("IgnitionOnCheckpointAmount", BASE_ADDRESS + 0x0121, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter IgnitionOffCheckpointAmount = new UnitParameterUShort("IgnitionOffCheckpointAmount", BASE_ADDRESS + 0x0123, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter PdTime2SleepWhileIgnitionOn = new UnitParameterByte("PdTime2SleepWhileIgnitionOn", BASE_ADDRESS + 0x0125, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        /// <summary>
        /// The uint at 0x0126 ends at 0x0129. The chain continues in entries declared further down:
        /// IgnitionDongleCompensationState at 0x012A, IgnitionDongleDeviationValue at 0x012E, and
        /// then AccYSlopeBiasEnabled at 0x0132.
        /// </summary>
        public readonly IUnitParameter HwVersionNumber = new UnitParameterUInt("HwVersionNumber", BASE_ADDRESS + 0x0126, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        /// <summary>
        /// ProfileVersion, DurationBetweenTrips and TripSeperatorStartTime are ushorts at 0xFE,
        /// 0x0100 and 0x0102. They fill the span between NoComResetTimer and GreenEventsEnable,
        /// which are declared earlier.
        /// </summary>
        public readonly IUnitParameter ProfileVersion = new UnitParameterUShort("ProfileVersion", BASE_ADDRESS + 0x00FE, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter DurationBetweenTrips = new UnitParameterUShort("DurationBetweenTrips", BASE_ADDRESS + 0x0100, true, ParameterSecurityLevel.Dallas, 0, 65535, false, true, true);
        public readonly IUnitParameter TripSeperatorStartTime = new UnitParameterUShort("TripSeperatorStartTime", BASE_ADDRESS + 0x0102, true, ParameterSecurityLevel.Dallas, 0, 65535, false, true, true);
        /// <summary>
        /// The Y-axis group takes consecutive bytes 0x0132 through 0x0137, with
        /// AccXSlopeBiasEnabled at 0x0138. The Rfid entries for 0x0139 through 0x013E are declared
        /// further down, and IgnitionFloorValue is at 0x013F.
        /// </summary>
        public readonly IUnitParameter AccYSlopeBiasEnabled = new UnitParameterByte("AccYSlopeBiasEnabled", BASE_ADDRESS + 0x0132, true, ParameterSecurityLevel.System, 0, 1, false, true, true);
        public readonly IUnitParameter AccYDeltaBetweenSamples = new UnitParameterByte("AccYDeltaBetweenSamples", BASE_ADDRESS + 0x0133, true, ParameterSecurityLevel.Daf, 0, 255, false, true, true);
        public readonly IUnitParameter AccYSlopeBiasRange = new UnitParameterByte("AccYSlopeBiasRange", BASE_ADDRESS + 0x0134, true, ParameterSecurityLevel.Daf, 0, 255, false, true, true);
        public readonly IUnitParameter AccYDeltaFromMedian = new UnitParameterByte("AccYDeltaFromMedian", BASE_ADDRESS + 0x0135, true, ParameterSecurityLevel.Daf, 0, 255, false, true, true);
        public readonly IUnitParameter AccYCountBetweenTwoSamples = new UnitParameterByte("AccYCountBetweenTwoSamples", BASE_ADDRESS + 0x0136, true, ParameterSecurityLevel.Daf, 0, 255, false, true, true);
        /// <summary>
        /// This entry uses the Daf level with a cap of 100, while AccXSmoothExpMult uses System.
        /// Levels and limits are set per entry, not per axis.
        /// </summary>
        public readonly IUnitParameter AccYSmoothExpMult = new UnitParameterByte("AccYSmoothExpMult", BASE_ADDRESS + 0x0137, true, ParameterSecurityLevel.Daf, 0, 100, false, true, true);
        public readonly IUnitParameter AccXSlopeBiasEnabled = new UnitParameterByte("AccXSlopeBiasEnabled", BASE_ADDRESS + 0x0138, true, ParameterSecurityLevel.System, 0, 1, false, true, true);
        public readonly IUnitParameter GraphMode = new UnitParameterByte("GraphMode", BASE_ADDRESS + 0x000D, true, ParameterSecurityLevel.Daf, 0, 255, false, true, true);
        public readonly IUnitParameter IgnitionDongleCompensationState = new UnitParameterUInt("IgnitionDongleCompensationState", BASE_ADDRESS + 0x012A, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        /// <summary>
        /// This is the only UnitParameterInt in the table and the only entry with a negative lower
        /// limit, -1000 to 1000. It spans 0x012E through 0x0131, since the next offset used is
        /// 0x0132.
        /// </summary>
        public readonly IUnitParameter IgnitionDongleDeviationValue = new UnitParameterInt("IgnitionDongleDeviationValue", BASE_ADDRESS + 0x012E, true, ParameterSecurityLevel.NoAccess, -1000, 1000, false, true, false);
        /// <summary>
        /// This ushort covers 0x013F and 0x0140. Single bytes follow at 0x0141, then GraphModeTimer
        /// at 0x0142 and 0x0143, and then more bytes at 0x0144 through 0x0146.
        /// </summary>
        public readonly IUnitParameter IgnitionFloorValue = new UnitParameterUShort("IgnitionFloorValue", BASE_ADDRESS + 0x013F, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter DebugFlag = new UnitParameterByte("DebugFlag", BASE_ADDRESS + 0x0011, true, ParameterSecurityLevel.NoAccess, 0, 4, false, true, false);
        public readonly IUnitParameter CalibrationDiagnosticsEnabled = new UnitParameterByte("CalibrationDiagnosticsEnabled", BASE_ADDRESS + 0x0141, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, false);
        public readonly IUnitParameter GraphModeTimer = new UnitParameterUShort("GraphModeTimer", BASE_ADDRESS + 0x0142, true, ParameterSecurityLevel.System, 0, 65535, false, true, true);
        public readonly IUnitParameter GpsNoSatellitesWatchdogExtraTime = new UnitParameterByte("GpsNoSatellitesWatchdogExtraTime", BASE_ADDRESS + 0x0144, true, ParameterSecurityLevel.System, 0, 255, false, true, true);
        public readonly IUnitParameter WakeFromYAcceleration = new UnitParameterByte("WakeFromYAcceleration", BASE_ADDRESS + 0x0145, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        public readonly IUnitParameter UseBinaryGps = new UnitParameterByte("UseBinaryGps", BASE_ADDRESS + 0x0146, true, ParameterSecurityLevel.Daf, 0, 255, false, true, true);
        /// <summary>
        /// IgnitionCeiling is a ushort at 0x0147 and 0x0148. It pairs by name with
        /// IgnitionFloorValue, but the two hold separate limit pairs of 0 to 65535 each.
        /// </summary>
        public readonly IUnitParameter IgnitionCeiling = new UnitParameterUShort("IgnitionCeiling", BASE_ADDRESS + 0x0147, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter WakeFromXAcceleration = new UnitParameterByte("WakeFromXAcceleration", BASE_ADDRESS + 0x0149, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        /// <summary>
        /// Three ushorts at 0x014A, 0x014C and 0x014E are followed by single bytes at 0x0150
        /// through 0x0152.
        /// </summary>
        public readonly IUnitParameter PowerDownReportThreshold = new UnitParameterUShort("PowerDownReportThreshold", BASE_ADDRESS + 0x014A, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        public readonly IUnitParameter NumberOfFilteredSamplesBeforeReset = new UnitParameterUShort("NumberOfFilteredSamplesBeforeReset", BASE_ADDRESS + 0x014C, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter PeriodicWakeupTime = new UnitParameterUShort("PeriodicWakeupTime", BASE_ADDRESS + 0x014E, true, ParameterSecurityLevel.Daf, 0, 65535, false, true, true);
        public readonly IUnitParameter TimeInParkingMode = new UnitParameterByte("TimeInParkingMode", BASE_ADDRESS + 0x0150, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        public readonly IUnitParameter GpsFilterTimeLimit = new UnitParameterByte("GpsFilterTimeLimit", BASE_ADDRESS + 0x0151, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        public readonly IUnitParameter ParkingModeGpsFlag = new UnitParameterByte("ParkingModeGpsFlag", BASE_ADDRESS + 0x0152, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        /// <summary>
        /// Six uints, three for the off state and three for the on state, start at 0x0153 and step
        /// by 4. 0x0153 + 6 × 4 = 0x016B, which is where TimeInSleepBeforeLearningIgnitionOff sits.
        /// </summary>
        public readonly IUnitParameter IgnitionLearningOffExpectedVoltage = new UnitParameterUInt("IgnitionLearningOffExpectedVoltage", BASE_ADDRESS + 0x0153, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter IgnitionLearningOffExpectedSquareVoltage = new UnitParameterUInt("IgnitionLearningOffExpectedSquareVoltage", BASE_ADDRESS + 0x0157, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter IgnitionLearningOffStandardDeviationVoltage = new UnitParameterUInt("IgnitionLearningOffStandardDeviationVoltage", BASE_ADDRESS + 0x015B, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter IgnitionLearningOnExpectedVoltage = new UnitParameterUInt("IgnitionLearningOnExpectedVoltage", BASE_ADDRESS + 0x015F, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter IgnitionLearningOnExpectedSquareVoltage = new UnitParameterUInt("IgnitionLearningOnExpectedSquareVoltage", BASE_ADDRESS + 0x0163, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter IgnitionLearningOnStandardDeviationVoltage = new UnitParameterUInt("IgnitionLearningOnStandardDeviationVoltage", BASE_ADDRESS + 0x0167, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter TimeInSleepBeforeLearningIgnitionOff = new UnitParameterByte("TimeInSleepBeforeLearningIgnitionOff", BASE_ADDRESS + 0x016B, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        /// <summary>
        /// Three ushorts sit at 0x016C, 0x016E and 0x0170. Single-byte entries then run from 0x0172
        /// upward.
        /// </summary>
        public readonly IUnitParameter VoltageSamplesToLearnIgnitionOffInSleep = new UnitParameterUShort("VoltageSamplesToLearnIgnitionOffInSleep", BASE_ADDRESS + 0x016C, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter IgnitionSuspectOffBeforeOff = new UnitParameterUShort("IgnitionSuspectOffBeforeOff", BASE_ADDRESS + 0x016E, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter IgnitionSuspectOnBeforeOn = new UnitParameterUShort("IgnitionSuspectOnBeforeOn", BASE_ADDRESS + 0x0170, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter IgnitionMinSpeedToLearnIgnitionOnVoltage = new UnitParameterByte("IgnitionMinSpeedToLearnIgnitionOnVoltage", BASE_ADDRESS + 0x0172, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        public readonly IUnitParameter IgnitionMaxSpeedToDeclareOff = new UnitParameterByte("IgnitionMaxSpeedToDeclareOff", BASE_ADDRESS + 0x0173, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        /// <summary>
        /// The four smoothing entries cap at 99, not 100. IgnitionLearningOffExponentialSmoothing
        /// passes true as its final flag, while its three siblings pass false.
        /// </summary>
        public readonly IUnitParameter IgnitionLearningOnExponentialSmoothing = new UnitParameterByte("IgnitionLearningOnExponentialSmoothing", BASE_ADDRESS + 0x0174, true, ParameterSecurityLevel.NoAccess, 0, 99, false, true, false);
        public readonly IUnitParameter IgnitionLearningOnBetweenTripsExponentialSmoothing = new UnitParameterByte("IgnitionLearningOnBetweenTripsExponentialSmoothing", BASE_ADDRESS + 0x0175, true, ParameterSecurityLevel.NoAccess, 0, 99, false, true, false);
        public readonly IUnitParameter IgnitionLearningOffExponentialSmoothing = new UnitParameterByte("IgnitionLearningOffExponentialSmoothing", BASE_ADDRESS + 0x0176, true, ParameterSecurityLevel.NoAccess, 0, 99, false, true, true);
        public readonly IUnitParameter IgnitionLearningOffBetweenTripsExponentialSmoothing = new UnitParameterByte("IgnitionLearningOffBetweenTripsExponentialSmoothing", BASE_ADDRESS + 0x0177, true, ParameterSecurityLevel.NoAccess, 0, 99, false, true, false);
        public readonly IUnitParameter IgnitionDigitalIgnitionEnabled = new UnitParameterByte("IgnitionDigitalIgnitionEnabled", BASE_ADDRESS + 0x0178, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, false);
        public readonly IUnitParameter MinSpeedForDistanceCalculation = new UnitParameterByte("MinSpeedForDistanceCalculation", BASE_ADDRESS + 0x0179, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        public readonly IUnitParameter GpsSpeedFilterTimeLimit = new UnitParameterByte("GpsSpeedFilterTimeLimit", BASE_ADDRESS + 0x017A, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        public readonly IUnitParameter SpeedAccLinearRegressionWeightFactor = new UnitParameterByte("SpeedAccLinearRegressionWeightFactor", BASE_ADDRESS + 0x017B, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        public readonly IUnitParameter SpeedAccMinSpeed = new UnitParameterByte("SpeedAccMinSpeed", BASE_ADDRESS + 0x017C, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        public readonly IUnitParameter MaxSpeedDifference = new UnitParameterByte("MaxSpeedDifference", BASE_ADDRESS + 0x017D, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        /// <summary>
        /// The cap of 95 is specific to this entry. The neighbouring
        /// SpeedAccLinearRegressionWeightFactor keeps the full byte span.
        /// </summary>
        public readonly IUnitParameter SpeedAccLinearRegressionWeight = new UnitParameterByte("SpeedAccLinearRegressionWeight", BASE_ADDRESS + 0x017E, true, ParameterSecurityLevel.NoAccess, 0, 95, false, true, false);
        public readonly IUnitParameter DebugFeature = new UnitParameterByte("DebugFeature", BASE_ADDRESS + 0x00E9, true, ParameterSecurityLevel.Daf, 0, 31, false, true, false);
        /// <summary>
        /// This entry allows 0 to 7, whereas most other flags named Enabled in this table use 0 to
        /// 1.
        /// </summary>
        public readonly IUnitParameter AutoCalibrationEnabled = new UnitParameterByte("AutoCalibrationEnabled", BASE_ADDRESS + 0x017F, true, ParameterSecurityLevel.NoAccess, 0, 7, false, true, false);
        public readonly IUnitParameter SuspectOnOffUpperValStandardDeviation = new UnitParameterByte("SuspectOnOffUpperValStandardDeviation", BASE_ADDRESS + 0x0180, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        public readonly IUnitParameter SuspectOnOnLowerValStandardDeviation = new UnitParameterByte("SuspectOnOnLowerValStandardDeviation", BASE_ADDRESS + 0x0181, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        public readonly IUnitParameter SuspectOffUpperValStandardDeviation = new UnitParameterByte("SuspectOffUpperValStandardDeviation", BASE_ADDRESS + 0x0182, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        public readonly IUnitParameter SuspectOffTimestampStandardDeviation = new UnitParameterByte("SuspectOffTimestampStandardDeviation", BASE_ADDRESS + 0x0183, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        /// <summary>
        /// The lower limit of 1 excludes zero from this entry.
        /// </summary>
        public readonly IUnitParameter MinRequiredSamplesToLearnVoltageOn = new UnitParameterByte("MinRequiredSamplesToLearnVoltageOn", BASE_ADDRESS + 0x0184, true, ParameterSecurityLevel.NoAccess, 1, 100, false, true, false);
        public readonly IUnitParameter EcoSpeedMin = new UnitParameterByte("EcoSpeedMin", BASE_ADDRESS + 0x0185, true, ParameterSecurityLevel.Dallas, 0, 255, false, true, true);
        public readonly IUnitParameter EcoSpeedMax = new UnitParameterByte("EcoSpeedMax", BASE_ADDRESS + 0x0186, true, ParameterSecurityLevel.Dallas, 0, 255, false, true, true);
        public readonly IUnitParameter CalibrationOnDemandScheduling = new UnitParameterByte("CalibrationOnDemandScheduling", BASE_ADDRESS + 0x0187, true, ParameterSecurityLevel.Daf, 0, 1, false, true, true);
        /// <summary>
        /// This byte sits at 0x0188. The single bytes at 0x0189, 0x018A and 0x018B belong to
        /// RfidMinBattery, WakeupFromIgnitionOff and MinSpeedToOpenTrip, all declared at different
        /// points. That is why this neighbourhood has to be checked by offset, not by line
        /// position.
        /// </summary>
        public readonly IUnitParameter StartSessionConditions = new UnitParameterByte("StartSessionConditions", BASE_ADDRESS + 0x0188, true, ParameterSecurityLevel.Daf, 0, 15, false, true, true);
        public readonly IUnitParameter WakeupFromIgnitionOff = new UnitParameterByte("WakeupFromIgnitionOff", BASE_ADDRESS + 0x018A, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, false);
        public readonly IUnitParameter TimeFromSessionStartToEventDetection = new UnitParameterByte("TimeFromSessionStartToEventDetection", BASE_ADDRESS + 0x018E, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        /// <summary>
        /// The Rfid entries fill 0x0139 through 0x013E: two ushorts at 0x0139 and 0x013B, then
        /// bytes at 0x013D and 0x013E. This span lies between AccXSlopeBiasEnabled and
        /// IgnitionFloorValue, which are declared earlier.
        /// </summary>
        public readonly IUnitParameter RfidTimeWindowSize = new UnitParameterUShort("RfidTimeWindowSize", BASE_ADDRESS + 0x0139, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        public readonly IUnitParameter RfidMinReadRate = new UnitParameterUShort("RfidMinReadRate", BASE_ADDRESS + 0x013B, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        public readonly IUnitParameter DriverIdMethod = new UnitParameterByte("DriverIdMethod", BASE_ADDRESS + 0x013D, true, ParameterSecurityLevel.System, 0, 1, false, true, true);
        public readonly IUnitParameter RfidReaderInstalled = new UnitParameterByte("RfidReaderInstalled", BASE_ADDRESS + 0x013E, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        public readonly IUnitParameter RfidMinBattery = new UnitParameterByte("RfidMinBattery", BASE_ADDRESS + 0x0189, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, false);
        public readonly IUnitParameter MinSpeedToOpenTrip = new UnitParameterByte("MinSpeedToOpenTrip", BASE_ADDRESS + 0x018B, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        /// <summary>
        /// This ushort allows 0 to 700 and covers 0x018C and 0x018D, so
        /// TimeFromSessionStartToEventDetection follows at 0x018E.
        /// </summary>
        public readonly IUnitParameter MinAllowedDiffBetweenLearnedOnToOff = new UnitParameterUShort("MinAllowedDiffBetweenLearnedOnToOff", BASE_ADDRESS + 0x018C, true, ParameterSecurityLevel.NoAccess, 0, 700, false, true, true);
        /// <summary>
        /// This is the only UnitParameterLong, with limits of long.MinValue to long.MaxValue. It
        /// starts at 0x018F, and the next offset used is 0x0197, so it takes eight bytes. It passes
        /// false in the flag after the address.
        /// </summary>
        public readonly IUnitParameter RfidReaderId = new UnitParameterLong("RfidReaderId", BASE_ADDRESS + 0x018F, false, ParameterSecurityLevel.NoAccess, long.MinValue, long.MaxValue, false, true, false);
        public readonly IUnitParameter MinTimesToLearnBeforeIgnitionDetection = new UnitParameterByte("MinTimesToLearnBeforeIgnitionDetection", BASE_ADDRESS + 0x0197, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        /// <summary>
        /// Starting at 0x0198 the widths alternate: a ushort, a byte at 0x019A, a ushort at 0x019B,
        /// then bytes at 0x019D and 0x019E. EcmU2HDataMessagePeriodSeconds starts at 0x019F.
        /// </summary>
        public readonly IUnitParameter DistanceFilterThreshold = new UnitParameterUShort("DistanceFilterThreshold", BASE_ADDRESS + 0x0198, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        public readonly IUnitParameter DistanceCalculationMethod = new UnitParameterByte("DistanceCalculationMethod", BASE_ADDRESS + 0x019A, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, true);
        public readonly IUnitParameter DistanceRoughFilter = new UnitParameterUShort("DistanceRoughFilter", BASE_ADDRESS + 0x019B, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        public readonly IUnitParameter EcoAnticipationThreshold = new UnitParameterByte("EcoAnticipationThreshold", BASE_ADDRESS + 0x019D, true, ParameterSecurityLevel.NoAccess, 0, 100, false, true, true);
        /// <summary>
        /// The limit pair 0 to 2 allows three values in this byte.
        /// </summary>
        public readonly IUnitParameter ModemKeepPowerOnPd = new UnitParameterByte("ModemKeepPowerOnPd", BASE_ADDRESS + 0x019E, true, ParameterSecurityLevel.NoAccess, 0, 2, false, true, true);
        /// <summary>
        /// Twelve consecutive ushorts run from 0x019F to 0x01B5 in steps of 2, ending at 0x01B6.
        /// The seconds-based entries cap at 3600, the temperature and speed entries at 300, and the
        /// percent entries at 100.
        /// </summary>
        public readonly IUnitParameter EcmU2HDataMessagePeriodSeconds = new UnitParameterUShort("EcmU2HDataMessagePeriodSeconds", BASE_ADDRESS + 0x019F, true, ParameterSecurityLevel.NoAccess, 0, 3600, false, true, true);
        /// <summary>
        /// The name string is EcmMilCoolandTempHighThresholdCelsius, which does not match the field
        /// name. Lookups by name use the string.
        /// </summary>
        public readonly IUnitParameter EcmCoolandTempHighThresholdCelsius = new UnitParameterUShort("EcmMilCoolandTempHighThresholdCelsius", BASE_ADDRESS + 0x01A1, true, ParameterSecurityLevel.NoAccess, 0, 300, false, true, true);
        /// <summary>
        /// The cap of 48000 fits in a ushort, which holds up to 65535.
        /// </summary>
        public readonly IUnitParameter EcmBatteryVoltageLowThresholdMilliVolt = new UnitParameterUShort("EcmBatteryVoltageLowThresholdMilliVolt", BASE_ADDRESS + 0x01A3, true, ParameterSecurityLevel.NoAccess, 0, 48000, false, true, true);
        public readonly IUnitParameter EcmCoolantLevelLowThresholdPercent = new UnitParameterUShort("EcmCoolantLevelLowThresholdPercent", BASE_ADDRESS + 0x01A5, true, ParameterSecurityLevel.NoAccess, 0, 100, false, true, true);
        public readonly IUnitParameter EcmOilTemperaturHighThresholdCelsius = new UnitParameterUShort("EcmOilTemperaturHighThresholdCelsius", BASE_ADDRESS + 0x01A7, true, ParameterSecurityLevel.NoAccess, 0, 300, false, true, true);
        public readonly IUnitParameter EcmOilLevelLowThresholdPercent = new UnitParameterUShort("EcmOilLevelLowThresholdPercent", BASE_ADDRESS + 0x01A9, true, ParameterSecurityLevel.NoAccess, 0, 100, false, true, true);
        /// <summary>
        /// The cap of 30000 is narrower than the ushort range.
        /// </summary>
        public readonly IUnitParameter EcmAirPressureHighThresholdPa = new UnitParameterUShort("EcmAirPressureHighThresholdPa", BASE_ADDRESS + 0x01AB, true, ParameterSecurityLevel.NoAccess, 0, 30000, false, true, true);
        public readonly IUnitParameter EcmSensorSeatbeltStartSpeedHighThresholdKmh = new UnitParameterUShort("EcmSensorSeatbeltStartSpeedHighThresholdKmh", BASE_ADDRESS + 0x01AD, true, ParameterSecurityLevel.NoAccess, 0, 300, false, true, true);
        public readonly IUnitParameter EcmSensorSeatbeltEndSpeedLowThresholdKmh = new UnitParameterUShort("EcmSensorSeatbeltEndSpeedLowThresholdKmh", BASE_ADDRESS + 0x01AF, true, ParameterSecurityLevel.NoAccess, 0, 300, false, true, true);
        public readonly IUnitParameter EcmSensorSeatbeltDisconnectionTimeHighThresholdSeconds = new UnitParameterUShort("EcmSensorSeatbeltDisconnectionTimeHighThresholdSeconds", BASE_ADDRESS + 0x01B1, true, ParameterSecurityLevel.NoAccess, 0, 3600, false, true, true);
        public readonly IUnitParameter EcmSensorReverseDisconnectionTimeHighThresholdSeconds = new UnitParameterUShort("EcmSensorReverseDisconnectionTimeHighThresholdSeconds", BASE_ADDRESS + 0x01B3, true, ParameterSecurityLevel.NoAccess, 0, 3600, false, true, true);
        public readonly IUnitParameter EcmSensorAutotapDisconnectionTimeHighThresholdSeconds = new UnitParameterUShort("EcmSensorAutotapDisconnectionTimeHighThresholdSeconds", BASE_ADDRESS + 0x01B5, true, ParameterSecurityLevel.NoAccess, 0, 3600, false, true, true);
        /// <summary>
        /// The Rf bytes occupy 0x01B7 through 0x01BC. RfSeatbeltSensorInstalled at 0x01BD and the
        /// uint RfFunctionsForDiagnostics at 0x01BE are declared further down.
        /// </summary>
        public readonly IUnitParameter RfNodesNumber = new UnitParameterByte("RfNodesNumber", BASE_ADDRESS + 0x01B7, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        public readonly IUnitParameter RfLearnNet = new UnitParameterByte("RfLearnNet", BASE_ADDRESS + 0x01B8, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, true);
        /// <summary>
        /// RfEnableAudio allows 0 to 7, while the neighbouring Rf enable entries allow 0 to 1.
        /// </summary>
        public readonly IUnitParameter RfEnableAudio = new UnitParameterByte("RfEnableAudio", BASE_ADDRESS + 0x01B9, true, ParameterSecurityLevel.NoAccess, 0, 7, false, true, true);
        public readonly IUnitParameter RfHealthFrequency = new UnitParameterByte("RfHealthFrequency", BASE_ADDRESS + 0x01BA, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        public readonly IUnitParameter RfAlmexEnabled = new UnitParameterByte("RfAlmexEnabled", BASE_ADDRESS + 0x01BB, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, true);
        public readonly IUnitParameter RfNetworkEnabled = new UnitParameterByte("RfNetworkEnabled", BASE_ADDRESS + 0x01BC, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, true);
        /// <summary>
        /// The Ps group is spread across declarations. Bytes sit at 0x01C3 and 0x01C4, with
        /// PsMinimumSpeedForQuery at 0x01C5 declared later. Bytes continue at 0x01C6 and 0x01C7,
        /// ushorts at 0x01C8, 0x01CA and 0x01CC, PsDecelerationDeltaForQuery at 0x01CE declared
        /// later, and the string at 0x01D3.
        /// </summary>
        public readonly IUnitParameter PsEnablePostedSpeed = new UnitParameterByte("PsEnablePostedSpeed", BASE_ADDRESS + 0x01C3, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, true);
        public readonly IUnitParameter PsApproachingAfterDeceleration = new UnitParameterByte("PsApproachingAfterDeceleration", BASE_ADDRESS + 0x01C4, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, true);
        /// <summary>
        /// PsApproachingSpeedLimitThreshold and PsSpeedLimitViolationTolerance on the next line
        /// share the limit pair 0 to 40.
        /// </summary>
        public readonly IUnitParameter PsApproachingSpeedLimitThreshold = new UnitParameterByte("PsApproachingSpeedLimitThreshold", BASE_ADDRESS + 0x01C6, true, ParameterSecurityLevel.NoAccess, 0, 40, false, true, true);
        public readonly IUnitParameter PsSpeedLimitViolationTolerance = new UnitParameterByte("PsSpeedLimitViolationTolerance", BASE_ADDRESS + 0x01C7, true, ParameterSecurityLevel.NoAccess, 0, 40, false, true, true);
        /// <summary>
        /// The lower limit is 30 and the upper is 65534, one below the ushort maximum. Zero and
        /// 65535 both fall outside the pair.
        /// </summary>
        public readonly IUnitParameter PsMessgaeRepetitionFrequency = new UnitParameterUShort("PsMessgaeRepetitionFrequency", BASE_ADDRESS + 0x01C8, true, ParameterSecurityLevel.NoAccess, 30, 65534, false, true, true);
        public readonly IUnitParameter PsEventRegistrationGracePeriod = new UnitParameterUShort("PsEventRegistrationGracePeriod", BASE_ADDRESS + 0x01CA, true, ParameterSecurityLevel.NoAccess, 0, 65534, false, true, true);
        /// <summary>
        /// This ushort allows only 15 to 600.
        /// </summary>
        public readonly IUnitParameter PsQueryFrequency = new UnitParameterUShort("PsQueryFrequency", BASE_ADDRESS + 0x01CC, true, ParameterSecurityLevel.NoAccess, 15, 600, false, true, true);
        /// <summary>
        /// The string at 0x01D3 with length 20 ends before 0x01E7, where the ushort PsPortNumber
        /// begins. That ushort covers 0x01E7 and 0x01E8.
        /// </summary>
        public readonly IUnitParameter PsIpAddress = new UnitParameterString("PsIpAddress", BASE_ADDRESS + 0x01D3, 20, true, ParameterSecurityLevel.NoAccess, false, true, true);
        public readonly IUnitParameter PsPortNumber = new UnitParameterUShort("PsPortNumber", BASE_ADDRESS + 0x01E7, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        public readonly IUnitParameter RfSeatbeltSensorInstalled = new UnitParameterByte("RfSeatbeltSensorInstalled", BASE_ADDRESS + 0x01BD, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, true);
        public readonly IUnitParameter PsMinimumSpeedForQuery = new UnitParameterByte("PsMinimumSpeedForQuery", BASE_ADDRESS + 0x01C5, true, ParameterSecurityLevel.NoAccess, 0, 180, false, true, true);
        /// <summary>
        /// The lower limit of 1 separates this entry from PsMinimumSpeedForQuery. Both share the
        /// cap of 180, but that one allows 0.
        /// </summary>
        public readonly IUnitParameter PsDecelerationDeltaForQuery = new UnitParameterByte("PsDecelerationDeltaForQuery", BASE_ADDRESS + 0x01CE, true, ParameterSecurityLevel.NoAccess, 1, 180, false, true, true);
        /// <summary>
        /// The third argument is 60. The next offset used, 0x0226 for MeDeviceInstalled, equals
        /// 0x01EA + 0x3C. The layout therefore leaves exactly 60 bytes from this entry's start.
        /// </summary>
        public readonly IUnitParameter EcmParametersToSend = new UnitParameterArrayOfUShort("EcmParametersToSend", BASE_ADDRESS + 0x01EA, 60, true, ParameterSecurityLevel.NoAccess, false, true, true);
        /// <summary>
        /// This uint at 0x01BE covers 0x01BE through 0x01C1.
        /// </summary>
        public readonly IUnitParameter RfFunctionsForDiagnostics = new UnitParameterUInt("RfFunctionsForDiagnostics", BASE_ADDRESS + 0x01BE, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, true);
        public readonly IUnitParameter MeDeviceInstalled = new UnitParameterByte("MeDeviceInstalled", BASE_ADDRESS + 0x0226, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, true);
        /// <summary>
        /// The limit pair 1 to 30 excludes zero. MeHeadwayGrace1 at 0x0228 keeps the full byte
        /// span.
        /// </summary>
        public readonly IUnitParameter MeHeadwayThreshold1 = new UnitParameterByte("MeHeadwayThreshold1", BASE_ADDRESS + 0x0227, true, ParameterSecurityLevel.NoAccess, 1, 30, false, true, true);
        public readonly IUnitParameter MeHeadwayGrace1 = new UnitParameterByte("MeHeadwayGrace1", BASE_ADDRESS + 0x0228, true, ParameterSecurityLevel.NoAccess, 0, 255, false, true, true);
        /// <summary>
        /// This group runs from 0x022D to 0x0232: a byte, two ushorts capped at 65534, and a byte
        /// capped at 180. HDGPSMaxHeadingDev at 0x0232 is the highest ordinary offset in the table.
        /// </summary>
        public readonly IUnitParameter HDGPSEnable = new UnitParameterByte("HDGPSEnable", BASE_ADDRESS + 0x022D, true, ParameterSecurityLevel.NoAccess, 0, 1, false, true, true);
        public readonly IUnitParameter HDGPSMinDistanceDev = new UnitParameterUShort("HDGPSMinDistanceDev", BASE_ADDRESS + 0x022E, true, ParameterSecurityLevel.NoAccess, 0, 65534, false, true, true);
        public readonly IUnitParameter HDGPSMaxDistanceDev = new UnitParameterUShort("HDGPSMaxDistanceDev", BASE_ADDRESS + 0x0230, true, ParameterSecurityLevel.NoAccess, 0, 65534, false, true, true);
        public readonly IUnitParameter HDGPSMaxHeadingDev = new UnitParameterByte("HDGPSMaxHeadingDev", BASE_ADDRESS + 0x0232, true, ParameterSecurityLevel.NoAccess, 0, 180, false, true, true);
        /// <summary>
        /// Internal entries come from the static CreateInternal methods rather than constructors
        /// and take fewer trailing flags. Their offsets are added to INTERNAL_PARM_BASE_ADDRESS, so
        /// this one resolves to 0x5001023C + 0x2 = 0x5001023E.
        /// </summary>
        public readonly IUnitParameter SessionCurrentScore = UnitParameterByte.CreateInternal("SessionCurrentScore", INTERNAL_PARM_BASE_ADDRESS + 0x0002, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter SessionCurrentState = UnitParameterByte.CreateInternal("SessionCurrentState", INTERNAL_PARM_BASE_ADDRESS + 0x0003, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        /// <summary>
        /// BufferFullFlag sits at internal offset 0x00C3, and LastGPSString follows at 0x00C5.
        /// </summary>
        public readonly IUnitParameter BufferFullFlag = UnitParameterByte.CreateInternal("BufferFullFlag", INTERNAL_PARM_BASE_ADDRESS + 0x00C3, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        /// <summary>
        /// The string at internal offset 0xC5 with length 70 ends before 0x010B, because 0xC5 + 70
        /// = 0x010B, where CalibSecondCalc begins.
        /// </summary>
        public readonly IUnitParameter LastGPSString = UnitParameterString.CreateInternal("LastGPSString", INTERNAL_PARM_BASE_ADDRESS + 0x00C5, 70, false, ParameterSecurityLevel.NoAccess, false);
        public readonly IUnitParameter CalibSecondCalc = UnitParameterByte.CreateInternal("CalibSecondCalc", INTERNAL_PARM_BASE_ADDRESS + 0x010B, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter CalibChangeFlag = UnitParameterByte.CreateInternal("CalibChangeFlag", INTERNAL_PARM_BASE_ADDRESS + 0x010C, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        /// <summary>
        /// The UShort form of CreateInternal takes one extra boolean, true here, before the final
        /// false. The Byte and UInt forms do not. This ushort covers 0x010D and 0x010E, so
        /// CalibMnvFlag is at 0x010F.
        /// </summary>
        public readonly IUnitParameter CalibDataIndex = UnitParameterUShort.CreateInternal("CalibDataIndex", INTERNAL_PARM_BASE_ADDRESS + 0x010D, false, ParameterSecurityLevel.NoAccess, 0, 65535, true, false);
        public readonly IUnitParameter CalibMnvFlag = UnitParameterByte.CreateInternal("CalibMnvFlag", INTERNAL_PARM_BASE_ADDRESS + 0x010F, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter CalibState = UnitParameterByte.CreateInternal("CalibState", INTERNAL_PARM_BASE_ADDRESS + 0x0110, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        /// <summary>
        /// This ushort covers 0x0111 and 0x0112, with AccSings at 0x0113 and ProfileLength at
        /// 0x0114.
        /// </summary>
        public readonly IUnitParameter MatrixAngle = UnitParameterUShort.CreateInternal("MatrixAngle", INTERNAL_PARM_BASE_ADDRESS + 0x0111, false, ParameterSecurityLevel.NoAccess, 0, 65535, true, false);
        public readonly IUnitParameter AccSings = UnitParameterByte.CreateInternal("AccSings", INTERNAL_PARM_BASE_ADDRESS + 0x0113, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter ProfileLength = UnitParameterUShort.CreateInternal("ProfileLength", INTERNAL_PARM_BASE_ADDRESS + 0x0114, false, ParameterSecurityLevel.NoAccess, 0, 65535, true, false);
        /// <summary>
        /// The chain runs as follows: a uint at 0x0116, a uint at 0x011A, a ushort at 0x011E, a
        /// byte at 0x0120, and a uint at 0x0121 that ends at 0x0124.
        /// </summary>
        public readonly IUnitParameter BufferWriteAddress = UnitParameterUInt.CreateInternal("BufferWriteAddress", INTERNAL_PARM_BASE_ADDRESS + 0x0116, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter BufferReadAddress = UnitParameterUInt.CreateInternal("BufferReadAddress", INTERNAL_PARM_BASE_ADDRESS + 0x011A, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter BufferPacketCount = UnitParameterUShort.CreateInternal("BufferPacketCount", INTERNAL_PARM_BASE_ADDRESS + 0x011E, false, ParameterSecurityLevel.NoAccess, 0, 65535, true, false);
        public readonly IUnitParameter BufferMsgNumber = UnitParameterByte.CreateInternal("BufferMsgNumber", INTERNAL_PARM_BASE_ADDRESS + 0x0120, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter IdKeyTripSeperatotTimeCenter = UnitParameterUInt.CreateInternal("IdKeyTripSeperatotTimeCenter", INTERNAL_PARM_BASE_ADDRESS + 0x0121, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter IdKeyAutoAsscTimeCenter = UnitParameterUShort.CreateInternal("IdKeyAutoAsscTimeCenter", INTERNAL_PARM_BASE_ADDRESS + 0x0130, false, ParameterSecurityLevel.NoAccess, 0, 65535, true, false);
        public readonly IUnitParameter IdKeyAutoAsscCenterSnapshot = UnitParameterUShort.CreateInternal("IdKeyAutoAsscCenterSnapshot", INTERNAL_PARM_BASE_ADDRESS + 0x0132, false, ParameterSecurityLevel.NoAccess, 0, 65535, true, false);
        public readonly IUnitParameter PdIgnitionOnField = UnitParameterByte.CreateInternal("PdIgnitionOnField", INTERNAL_PARM_BASE_ADDRESS + 0x013C, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter PdIgnitionChangeField = UnitParameterByte.CreateInternal("PdIgnitionChangeField", INTERNAL_PARM_BASE_ADDRESS + 0x013D, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter PdEndReason = UnitParameterByte.CreateInternal("PdEndReason", INTERNAL_PARM_BASE_ADDRESS + 0x013E, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter CfgPrevSessionSSN = UnitParameterByte.CreateInternal("CfgPrevSessionSSN", INTERNAL_PARM_BASE_ADDRESS + 0x0143, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        /// <summary>
        /// Four uints start at internal offset 0x0144 and step by 4, ending at 0x0153.
        /// </summary>
        public readonly IUnitParameter CfgPrevSessionSens00 = UnitParameterUInt.CreateInternal("CfgPrevSessionSens00", INTERNAL_PARM_BASE_ADDRESS + 0x0144, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter CfgPrevSessionSens01 = UnitParameterUInt.CreateInternal("CfgPrevSessionSens01", INTERNAL_PARM_BASE_ADDRESS + 0x0148, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter CfgPrevSessionSens02 = UnitParameterUInt.CreateInternal("CfgPrevSessionSens02", INTERNAL_PARM_BASE_ADDRESS + 0x014C, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter CfgPrevSessionSens03 = UnitParameterUInt.CreateInternal("CfgPrevSessionSens03", INTERNAL_PARM_BASE_ADDRESS + 0x0150, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter OsMaxConcurrentTasks = UnitParameterByte.CreateInternal("OsMaxConcurrentTasks", INTERNAL_PARM_BASE_ADDRESS + 0x0158, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter DlsAlertEnable = UnitParameterByte.CreateInternal("DlsAlertEnable", INTERNAL_PARM_BASE_ADDRESS + 0x0159, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter ResetCause = UnitParameterByte.CreateInternal("ResetCause", INTERNAL_PARM_BASE_ADDRESS + 0x015B, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter CfgSessionMnvSN = UnitParameterUShort.CreateInternal("CfgSessionMnvSN", INTERNAL_PARM_BASE_ADDRESS + 0x01C6, false, ParameterSecurityLevel.NoAccess, 0, 65535, true, false);
        /// <summary>
        /// This set repeats the ordinary host fields in the same order and widths. The ushort is at
        /// 0x0241 and the strings follow: 0x0243 + 40 = 0x026B, + 64 = 0x02AB, + 31 = 0x02CA, and +
        /// 8 = 0x02D2, which is where CommunicationChecksum sits. HostPortGood's absolute address
        /// is 0x5001023C + 0x0241 = 0x5001047D.
        /// </summary>
        public readonly IUnitParameter HostPortGood = UnitParameterUShort.CreateInternal("HostPortGood", INTERNAL_PARM_BASE_ADDRESS + 0x0241, false, ParameterSecurityLevel.NoAccess, 0, 65535, true, false);
        public readonly IUnitParameter HostIPGood = UnitParameterString.CreateInternal("HostIPGood", INTERNAL_PARM_BASE_ADDRESS + 0x0243, 40, false, ParameterSecurityLevel.NoAccess, false);
        public readonly IUnitParameter HostAPNGood = UnitParameterString.CreateInternal("HostAPNGood", INTERNAL_PARM_BASE_ADDRESS + 0x026B, 64, false, ParameterSecurityLevel.NoAccess, false);
        public readonly IUnitParameter HostUserGood = UnitParameterString.CreateInternal("HostUserGood", INTERNAL_PARM_BASE_ADDRESS + 0x02AB, 31, false, ParameterSecurityLevel.NoAccess, false);
        public readonly IUnitParameter HostUserPWGood = UnitParameterString.CreateInternal("HostUserPWGood", INTERNAL_PARM_BASE_ADDRESS + 0x02CA, 8, false, ParameterSecurityLevel.NoAccess, false);
        /// <summary>
        /// The name string is CommChecksum, not the field name.
        /// </summary>
        public readonly IUnitParameter CommunicationChecksum = UnitParameterByte.CreateInternal("CommChecksum", INTERNAL_PARM_BASE_ADDRESS + 0x02D2, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter GpsTamperingCmdSent = UnitParameterByte.CreateInternal("GpsTamperingCmdSent", INTERNAL_PARM_BASE_ADDRESS + 0x02D3, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter AccelerometerTampered = UnitParameterByte.CreateInternal("AccelerometerTampered", INTERNAL_PARM_BASE_ADDRESS + 0x02D4, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        /// <summary>
        /// Three uints at 0x02D5, 0x02D9 and 0x02DD are followed by single bytes at 0x02E1 and
        /// 0x02E2.
        /// </summary>
        public readonly IUnitParameter BytesInsertedToBuffer = UnitParameterUInt.CreateInternal("BytesInsertedToBuffer", INTERNAL_PARM_BASE_ADDRESS + 0x02D5, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter MsgsWithWrongUnitId = UnitParameterUInt.CreateInternal("MsgsWithWrongUnitId", INTERNAL_PARM_BASE_ADDRESS + 0x02D9, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter LastUnitTime = UnitParameterUInt.CreateInternal("LastUnitTime", INTERNAL_PARM_BASE_ADDRESS + 0x02DD, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter AccResetWitoutComm = UnitParameterByte.CreateInternal("AccResetWitoutComm", INTERNAL_PARM_BASE_ADDRESS + 0x02E1, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter WatchdogResetCause = UnitParameterByte.CreateInternal("WatchdogResetCause", INTERNAL_PARM_BASE_ADDRESS + 0x02E2, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        /// <summary>
        /// Nine uint statistics run from 0x02E3 to 0x0303 in steps of 4. Six Mtn uints continue
        /// from 0x0307 to 0x031B, and TripDistance is at 0x031F. All use the full unsigned 32-bit
        /// limit pair.
        /// </summary>
        public readonly IUnitParameter AccStatisticXPos = UnitParameterUInt.CreateInternal("AccStatisticXPos", INTERNAL_PARM_BASE_ADDRESS + 0x02E3, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter AccStatisticXNeg = UnitParameterUInt.CreateInternal("AccStatisticXNeg", INTERNAL_PARM_BASE_ADDRESS + 0x02E7, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter AccStatisticYPos = UnitParameterUInt.CreateInternal("AccStatisticYPos", INTERNAL_PARM_BASE_ADDRESS + 0x02EB, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter AccStatisticYNeg = UnitParameterUInt.CreateInternal("AccStatisticYNeg", INTERNAL_PARM_BASE_ADDRESS + 0x02EF, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter AccStatisticXPosRate = UnitParameterUInt.CreateInternal("AccStatisticXPosRate", INTERNAL_PARM_BASE_ADDRESS + 0x02F3, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter AccStatisticXNegRate = UnitParameterUInt.CreateInternal("AccStatisticXNegRate", INTERNAL_PARM_BASE_ADDRESS + 0x02F7, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter AccStatisticYPosRate = UnitParameterUInt.CreateInternal("AccStatisticYPosRate", INTERNAL_PARM_BASE_ADDRESS + 0x02FB, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter AccStatisticYNegRate = UnitParameterUInt.CreateInternal("AccStatisticYNegRate", INTERNAL_PARM_BASE_ADDRESS + 0x02FF, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter AccStatisticSampleRate = UnitParameterUInt.CreateInternal("AccStatisticSampleRate", INTERNAL_PARM_BASE_ADDRESS + 0x0303, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter MtnStatisticSampleCounter = UnitParameterUInt.CreateInternal("MtnStatisticSampleCounter", INTERNAL_PARM_BASE_ADDRESS + 0x0307, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter MtnStatisticDxSquareSum = UnitParameterUInt.CreateInternal("MtnStatisticDxSquareSum", INTERNAL_PARM_BASE_ADDRESS + 0x030B, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter MtnStatisticDxSum = UnitParameterUInt.CreateInternal("MtnStatisticDxSum", INTERNAL_PARM_BASE_ADDRESS + 0x030F, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter MtnStatisticDySquareSum = UnitParameterUInt.CreateInternal("MtnStatisticDySquareSum", INTERNAL_PARM_BASE_ADDRESS + 0x0313, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter MtnStatisticDySum = UnitParameterUInt.CreateInternal("MtnStatisticDySum", INTERNAL_PARM_BASE_ADDRESS + 0x0317, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter MtnStatisticDxMultiSum = UnitParameterUInt.CreateInternal("MtnStatisticDxMultiSum", INTERNAL_PARM_BASE_ADDRESS + 0x031B, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        public readonly IUnitParameter TripDistance = UnitParameterUInt.CreateInternal("TripDistance", INTERNAL_PARM_BASE_ADDRESS + 0x031F, false, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false);
        /// <summary>
        /// The three CSQ bytes are consecutive at internal 0x039F through 0x03A1, which is
        /// 0x500105DB through 0x500105DD absolute.
        /// </summary>
        public readonly IUnitParameter CSQValue1 = UnitParameterByte.CreateInternal("CSQValue1", INTERNAL_PARM_BASE_ADDRESS + 0x039F, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter CSQValue2 = UnitParameterByte.CreateInternal("CSQValue2", INTERNAL_PARM_BASE_ADDRESS + 0x03A0, false, ParameterSecurityLevel.NoAccess, 0, 255, false);
        public readonly IUnitParameter CSQValue3 = UnitParameterByte.CreateInternal("CSQValue3", INTERNAL_PARM_BASE_ADDRESS + 0x03A1, false, ParameterSecurityLevel.NoAccess, 0, 255, false);

        /// <summary>
        /// The runtime runs this static initializer once, before Factory is first used. Concurrent
        /// first accesses therefore receive the same instance, and readonly keeps the reference
        /// from being replaced.
        /// </summary>
        public static readonly UnitParameterFactory Factory = new UnitParameterFactory();

        /// <summary>
        /// Being private, this constructor keeps other code from building a second table. All
        /// descriptor construction happens in the field initializers, which run before this empty
        /// body.
        /// </summary>
        private UnitParameterFactory()
        {
        }
    }
}
