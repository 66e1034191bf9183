/*
 * Builds one shared catalogue of v5 unit parameter descriptors. Each descriptor is an
 * IUnitParameter object built from a name string, a memory address, a value type fixed by the
 * concrete class (byte, ushort, uint, long, string or ushort array) and a security level, plus one
 * or more boolean flags and, for the scalar numeric types, two numbers. Callers reach the
 * catalogue only through the static Factory field, because the constructor is private. Creating
 * that one instance runs every field initializer in declaration order, so all descriptors are
 * built together. Addresses are compile-time constants: a base plus a literal offset, with the
 * offsets in long runs stepping by the previous entry's width (1, 2, 4 or 8 bytes, or a string's
 * length).
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Parameters
{
    /// <summary>
    /// Every v5 unit parameter, one instance each; the releases' parameter tables add the ones
    /// they support. v5 shares the v5.7 memory map, so the entries v5.7's factory has keep its
    /// addresses, types and limits.
    /// </summary>
    public class UnitParameterFactory
    {
        /// <summary>
        /// Config fields are offsets from here, packed back to back.
        /// </summary>
        private const int BASE_ADDRESS = 0x5000FC00;
        /// <summary>
        /// Runtime status fields sit in a separate block.
        /// </summary>
        private const int INTERNAL_PARM_BASE_ADDRESS = BASE_ADDRESS + 0x063C;

        /// <summary>
        /// This is the one instance the shown code creates, so every caller reading
        /// Factory.SomeParameter gets the same descriptor object as every other caller. Reading the
        /// same field twice yields the same reference. The instance is built during static
        /// initialization of the class. At that point all the instance field initializers below run
        /// in their textual order, so descriptors are not created lazily one at a time.
        /// </summary>
        public static readonly UnitParameterFactory Factory = new UnitParameterFactory();

        /// <summary>
        /// Kept private and empty so that Factory stays the only instance the shown code makes. C#
        /// runs the field initializers before this body, so any logic added here would see every
        /// parameter field already assigned.
        /// </summary>
        private UnitParameterFactory()
        {
        }

        /// <summary>
        /// The ushort, uint and long constructors take their arguments in a different order from
        /// UnitParameterByte: name, address, a flag, the security level, the two numbers, then
        /// three flags. This uint fills four bytes. TypicalSensitivityFactor at 0x010B plus 4 gives
        /// this entry's 0x010F, and 0x010F plus 4 gives 0x0113, where SensitivityFactorEn sits.
        /// </summary>
        public readonly IUnitParameter AccSampleCount = new UnitParameterUInt("AccSampleCount", BASE_ADDRESS + 0x010F, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        /// <summary>
        /// UnitParameterByte takes name, address, a flag, the two numbers, and the security level
        /// last. The two constructor shapes are therefore not interchangeable when a line is copied
        /// to change a parameter's type. Here the pair is 0 and 7, narrower than the full byte
        /// range that many byte entries use.
        /// </summary>
        public readonly IUnitParameter AutoCalibrationEnabled = new UnitParameterByte("AutoCalibrationEnabled", BASE_ADDRESS + 0x017F, true, 0, 7, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This is a runtime-status entry, so it is addressed from INTERNAL_PARM_BASE_ADDRESS. That
        /// base works out to 0x5000FC00 + 0x063C = 0x5001023C, which puts this entry at 0x5001023C
        /// + 0x039F = 0x500105DB. CSQValue2 and CSQValue3 take the next two bytes, 0x500105DC and
        /// 0x500105DD. Unlike the configuration entries, the third argument is false here, as it is
        /// for the other internal-block entries and for RfidReaderId.
        /// </summary>
        public readonly IUnitParameter CSQValue1 = new UnitParameterByte("CSQValue1", INTERNAL_PARM_BASE_ADDRESS + 0x039F, false, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter CSQValue2 = new UnitParameterByte("CSQValue2", INTERNAL_PARM_BASE_ADDRESS + 0x03A0, false, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter CSQValue3 = new UnitParameterByte("CSQValue3", INTERNAL_PARM_BASE_ADDRESS + 0x03A1, false, 0, 255, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This is one of the few byte entries whose security level is not NoAccess. Because bytes
        /// take the level as their final argument, changing access for a byte parameter means
        /// editing the last argument. For the wider types the level is the fourth argument.
        /// </summary>
        public readonly IUnitParameter CalibrationOnDemandScheduling = new UnitParameterByte("CalibrationOnDemandScheduling", BASE_ADDRESS + 0x0187, true, 0, 1, ParameterSecurityLevel.Daf);
        public readonly IUnitParameter DebugFeature = new UnitParameterByte("DebugFeature", BASE_ADDRESS + 0x00E9, true, 0, 31, ParameterSecurityLevel.Daf);
        public readonly IUnitParameter DistanceCalculationMethod = new UnitParameterByte("DistanceCalculationMethod", BASE_ADDRESS + 0x019A, true, 0, 1, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// The ushort occupies 0x0198 and 0x0199. That is why DistanceCalculationMethod, declared
        /// just above because of name order, sits at 0x019A, with DistanceRoughFilter following at
        /// 0x019B. Since fields are declared by name, neighbouring lines are usually not neighbours
        /// in memory. To see which offsets surround a slot, sort the entries by address rather than
        /// reading down the file.
        /// </summary>
        public readonly IUnitParameter DistanceFilterThreshold = new UnitParameterUShort("DistanceFilterThreshold", BASE_ADDRESS + 0x0198, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        /// <summary>
        /// This ushort spans 0x019B and 0x019C. EcoAnticipationThreshold therefore takes 0x019D,
        /// ModemKeepPowerOnPd takes 0x019E, and the Ecm ushort run begins at 0x019F.
        /// </summary>
        public readonly IUnitParameter DistanceRoughFilter = new UnitParameterUShort("DistanceRoughFilter", BASE_ADDRESS + 0x019B, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        public readonly IUnitParameter DriverIdMethod = new UnitParameterByte("DriverIdMethod", BASE_ADDRESS + 0x013D, true, 0, 1, ParameterSecurityLevel.System);
        /// <summary>
        /// The Ecm ushort thresholds form a contiguous run two bytes apart. It starts with
        /// EcmU2HDataMessagePeriodSeconds at 0x019F and continues through 0x01A1, 0x01A3 and onward
        /// up to 0x01B5 for the autotap disconnection time, after which RfNodesNumber starts at
        /// 0x01B7. Every entry in the run has 0 as its lower number. The upper numbers vary per
        /// field: 300, 48000, 100, 3600 or 30000.
        /// </summary>
        public readonly IUnitParameter EcmAirPressureHighThresholdPa = new UnitParameterUShort("EcmAirPressureHighThresholdPa", BASE_ADDRESS + 0x01AB, true, ParameterSecurityLevel.NoAccess, 0, 30000, false, true, true);
        public readonly IUnitParameter EcmBatteryVoltageLowThresholdMilliVolt = new UnitParameterUShort("EcmBatteryVoltageLowThresholdMilliVolt", BASE_ADDRESS + 0x01A3, true, ParameterSecurityLevel.NoAccess, 0, 48000, false, true, true);
        public readonly IUnitParameter EcmCoolandTempHighThresholdCelsius = new UnitParameterUShort("EcmMilCoolandTempHighThresholdCelsius", BASE_ADDRESS + 0x01A1, true, ParameterSecurityLevel.NoAccess, 0, 300, false, true, true);
        public readonly IUnitParameter EcmCoolantLevelLowThresholdPercent = new UnitParameterUShort("EcmCoolantLevelLowThresholdPercent", BASE_ADDRESS + 0x01A5, true, ParameterSecurityLevel.NoAccess, 0, 100, false, true, true);
        public readonly IUnitParameter EcmOilLevelLowThresholdPercent = new UnitParameterUShort("EcmOilLevelLowThresholdPercent", BASE_ADDRESS + 0x01A9, true, ParameterSecurityLevel.NoAccess, 0, 100, false, true, true);
        public readonly IUnitParameter EcmOilTemperaturHighThresholdCelsius = new UnitParameterUShort("EcmOilTemperaturHighThresholdCelsius", BASE_ADDRESS + 0x01A7, true, ParameterSecurityLevel.NoAccess, 0, 300, false, true, true);
        /// <summary>
        /// The array descriptor takes an element count, 60, right after the address instead of a
        /// numeric pair. It also has no security-level-then-numbers block; the flag and the level
        /// come straight after the count. Its storage starts at 0x01EA, after PsPortNumber's two
        /// bytes at 0x01E7 and 0x01E8. How many bytes the 60 elements span is decided by
        /// UnitParameterArrayOfUShort.
        /// </summary>
        public readonly IUnitParameter EcmParametersToSend = new UnitParameterArrayOfUShort("EcmParametersToSend", BASE_ADDRESS + 0x01EA, 60, true, ParameterSecurityLevel.NoAccess, false, true, true);
        public readonly IUnitParameter EcmSensorAutotapDisconnectionTimeHighThresholdSeconds = new UnitParameterUShort("EcmSensorAutotapDisconnectionTimeHighThresholdSeconds", BASE_ADDRESS + 0x01B5, true, ParameterSecurityLevel.NoAccess, 0, 3600, false, true, true);
        public readonly IUnitParameter EcmSensorReverseDisconnectionTimeHighThresholdSeconds = new UnitParameterUShort("EcmSensorReverseDisconnectionTimeHighThresholdSeconds", BASE_ADDRESS + 0x01B3, true, ParameterSecurityLevel.NoAccess, 0, 3600, false, true, true);
        public readonly IUnitParameter EcmSensorSeatbeltDisconnectionTimeHighThresholdSeconds = new UnitParameterUShort("EcmSensorSeatbeltDisconnectionTimeHighThresholdSeconds", BASE_ADDRESS + 0x01B1, true, ParameterSecurityLevel.NoAccess, 0, 3600, false, true, true);
        public readonly IUnitParameter EcmSensorSeatbeltEndSpeedLowThresholdKmh = new UnitParameterUShort("EcmSensorSeatbeltEndSpeedLowThresholdKmh", BASE_ADDRESS + 0x01AF, true, ParameterSecurityLevel.NoAccess, 0, 300, false, true, true);
        public readonly IUnitParameter EcmSensorSeatbeltStartSpeedHighThresholdKmh = new UnitParameterUShort("EcmSensorSeatbeltStartSpeedHighThresholdKmh", BASE_ADDRESS + 0x01AD, true, ParameterSecurityLevel.NoAccess, 0, 300, false, true, true);
        public readonly IUnitParameter EcmU2HDataMessagePeriodSeconds = new UnitParameterUShort("EcmU2HDataMessagePeriodSeconds", BASE_ADDRESS + 0x019F, true, ParameterSecurityLevel.NoAccess, 0, 3600, false, true, true);
        public readonly IUnitParameter EcoAnticipationThreshold = new UnitParameterByte("EcoAnticipationThreshold", BASE_ADDRESS + 0x019D, true, 0, 100, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// EcoSpeedMin at 0x0185 and EcoSpeedMax at 0x0186 are adjacent bytes and share the same
        /// non-default security level. They sit between MinRequiredSamplesToLearnVoltageOn at
        /// 0x0184 and CalibrationOnDemandScheduling at 0x0187.
        /// </summary>
        public readonly IUnitParameter EcoSpeedMax = new UnitParameterByte("EcoSpeedMax", BASE_ADDRESS + 0x0186, true, 0, 255, ParameterSecurityLevel.Dallas);
        public readonly IUnitParameter EcoSpeedMin = new UnitParameterByte("EcoSpeedMin", BASE_ADDRESS + 0x0185, true, 0, 255, ParameterSecurityLevel.Dallas);
        public readonly IUnitParameter GpsFilterTimeLimit = new UnitParameterByte("GpsFilterTimeLimit", BASE_ADDRESS + 0x0151, true, 0, 255, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// Written in hex, the pair is 3 and 12 in decimal. Unlike most byte entries, its lower
        /// number is not 0.
        /// </summary>
        public readonly IUnitParameter GpsMinSatNum = new UnitParameterByte("GpsMinSatNum", BASE_ADDRESS + 0x0109, true, 0x3, 0xC, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter GpsNoSatellitesWatchdogExtraTime = new UnitParameterByte("GpsNoSatellitesWatchdogExtraTime", BASE_ADDRESS + 0x0144, true, 0, 255, ParameterSecurityLevel.System);
        public readonly IUnitParameter GpsSpeedFilterTimeLimit = new UnitParameterByte("GpsSpeedFilterTimeLimit", BASE_ADDRESS + 0x017A, true, 0, 255, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This ushort takes 0x0142 and 0x0143 at a non-default security level.
        /// GpsNoSatellitesWatchdogExtraTime therefore starts at 0x0144, WakeFromYAcceleration at
        /// 0x0145 and UseBinaryGps at 0x0146.
        /// </summary>
        public readonly IUnitParameter GraphModeTimer = new UnitParameterUShort("GraphModeTimer", BASE_ADDRESS + 0x0142, true, ParameterSecurityLevel.System, 0, 65535, false, true, true);
        /// <summary>
        /// IgnitionCeiling takes 0x0147 and 0x0148, so WakeFromXAcceleration is the byte at 0x0149.
        /// The ushorts PowerDownReportThreshold, NumberOfFilteredSamplesBeforeReset and
        /// PeriodicWakeupTime then follow at 0x014A, 0x014C and 0x014E.
        /// </summary>
        public readonly IUnitParameter IgnitionCeiling = new UnitParameterUShort("IgnitionCeiling", BASE_ADDRESS + 0x0147, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter IgnitionDigitalIgnitionEnabled = new UnitParameterByte("IgnitionDigitalIgnitionEnabled", BASE_ADDRESS + 0x0178, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter IgnitionFloorValue = new UnitParameterUShort("IgnitionFloorValue", BASE_ADDRESS + 0x013F, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter IgnitionLearningOffBetweenTripsExponentialSmoothing = new UnitParameterByte("IgnitionLearningOffBetweenTripsExponentialSmoothing", BASE_ADDRESS + 0x0177, true, 0, 99, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// The six ignition-learning uint entries are back-to-back 4-byte slots. The Off expected
        /// voltage is at 0x0153, Off expected square at 0x0157 and Off standard deviation at
        /// 0x015B, followed by the On trio at 0x015F, 0x0163 and 0x0167. The run ends at 0x016A, so
        /// TimeInSleepBeforeLearningIgnitionOff takes 0x016B. Every offset is a literal, so
        /// narrowing any of these types moves nothing else.
        /// </summary>
        public readonly IUnitParameter IgnitionLearningOffExpectedSquareVoltage = new UnitParameterUInt("IgnitionLearningOffExpectedSquareVoltage", BASE_ADDRESS + 0x0157, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter IgnitionLearningOffExpectedVoltage = new UnitParameterUInt("IgnitionLearningOffExpectedVoltage", BASE_ADDRESS + 0x0153, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter IgnitionLearningOffExponentialSmoothing = new UnitParameterByte("IgnitionLearningOffExponentialSmoothing", BASE_ADDRESS + 0x0176, true, 0, 99, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter IgnitionLearningOffStandardDeviationVoltage = new UnitParameterUInt("IgnitionLearningOffStandardDeviationVoltage", BASE_ADDRESS + 0x015B, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter IgnitionLearningOnBetweenTripsExponentialSmoothing = new UnitParameterByte("IgnitionLearningOnBetweenTripsExponentialSmoothing", BASE_ADDRESS + 0x0175, true, 0, 99, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter IgnitionLearningOnExpectedSquareVoltage = new UnitParameterUInt("IgnitionLearningOnExpectedSquareVoltage", BASE_ADDRESS + 0x0163, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter IgnitionLearningOnExpectedVoltage = new UnitParameterUInt("IgnitionLearningOnExpectedVoltage", BASE_ADDRESS + 0x015F, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        /// <summary>
        /// The four exponential-smoothing bytes occupy 0x0174 through 0x0177 in the order On, Off,
        /// On between trips, Off between trips. Each has the pair 0 and 99, and
        /// IgnitionDigitalIgnitionEnabled follows at 0x0178.
        /// </summary>
        public readonly IUnitParameter IgnitionLearningOnExponentialSmoothing = new UnitParameterByte("IgnitionLearningOnExponentialSmoothing", BASE_ADDRESS + 0x0174, true, 0, 99, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter IgnitionLearningOnStandardDeviationVoltage = new UnitParameterUInt("IgnitionLearningOnStandardDeviationVoltage", BASE_ADDRESS + 0x0167, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter IgnitionMaxSpeedToDeclareOff = new UnitParameterByte("IgnitionMaxSpeedToDeclareOff", BASE_ADDRESS + 0x0173, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter IgnitionMinSpeedToLearnIgnitionOnVoltage = new UnitParameterByte("IgnitionMinSpeedToLearnIgnitionOnVoltage", BASE_ADDRESS + 0x0172, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter IgnitionOffVoltageLevel = new UnitParameterByte("IgnitionOffVoltageLevel", BASE_ADDRESS + 0x0107, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter IgnitionOnVoltageLevel = new UnitParameterByte("IgnitionOnVoltageLevel", BASE_ADDRESS + 0x0108, true, 0, 255, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// VoltageSamplesToLearnIgnitionOffInSleep at 0x016C, this entry at 0x016E and
        /// IgnitionSuspectOnBeforeOn at 0x0170 are consecutive ushorts. The next free byte, 0x0172,
        /// goes to IgnitionMinSpeedToLearnIgnitionOnVoltage, and IgnitionMaxSpeedToDeclareOff takes
        /// 0x0173.
        /// </summary>
        public readonly IUnitParameter IgnitionSuspectOffBeforeOff = new UnitParameterUShort("IgnitionSuspectOffBeforeOff", BASE_ADDRESS + 0x016E, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter IgnitionSuspectOnBeforeOn = new UnitParameterUShort("IgnitionSuspectOnBeforeOn", BASE_ADDRESS + 0x0170, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        /// <summary>
        /// MaxEigenValueMult at 0x0115 and MaxEigenValueAdd at 0x0119 are adjacent 4-byte slots. In
        /// memory Mult comes first, even though Add is declared first.
        /// </summary>
        public readonly IUnitParameter MaxEigenValueAdd = new UnitParameterUInt("MaxEigenValueAdd", BASE_ADDRESS + 0x0119, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter MaxEigenValueMult = new UnitParameterUInt("MaxEigenValueMult", BASE_ADDRESS + 0x0115, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter MaxSpeedDifference = new UnitParameterByte("MaxSpeedDifference", BASE_ADDRESS + 0x017D, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter MeDeviceInstalled = new UnitParameterByte("MeDeviceInstalled", BASE_ADDRESS + 0x0226, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter MeHeadwayGrace1 = new UnitParameterByte("MeHeadwayGrace1", BASE_ADDRESS + 0x0228, true, 0, 255, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// MeDeviceInstalled at 0x0226, this entry at 0x0227 and MeHeadwayGrace1 at 0x0228 are
        /// three consecutive bytes. This threshold's pair is 1 and 30, so its lower number leaves
        /// out 0.
        /// </summary>
        public readonly IUnitParameter MeHeadwayThreshold1 = new UnitParameterByte("MeHeadwayThreshold1", BASE_ADDRESS + 0x0227, true, 1, 30, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This ushort fills 0x018C and 0x018D with the pair 0 and 700.
        /// TimeFromSessionStartToEventDetection follows at 0x018E, and RfidReaderId at 0x018F.
        /// </summary>
        public readonly IUnitParameter MinAllowedDiffBetweenLearnedOnToOff = new UnitParameterUShort("MinAllowedDiffBetweenLearnedOnToOff", BASE_ADDRESS + 0x018C, true, ParameterSecurityLevel.NoAccess, 0, 700, false, true, true);
        /// <summary>
        /// This byte at 0x0184 has the pair 1 and 100. It is one of the few entries whose lower
        /// number is above 0, alongside GpsMinSatNum, MeHeadwayThreshold1,
        /// PsDecelerationDeltaForQuery, PsMessgaeRepetitionFrequency and PsQueryFrequency.
        /// </summary>
        public readonly IUnitParameter MinRequiredSamplesToLearnVoltageOn = new UnitParameterByte("MinRequiredSamplesToLearnVoltageOn", BASE_ADDRESS + 0x0184, true, 1, 100, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter MinSpeedForDistanceCalculation = new UnitParameterByte("MinSpeedForDistanceCalculation", BASE_ADDRESS + 0x0179, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter MinSpeedToOpenTrip = new UnitParameterByte("MinSpeedToOpenTrip", BASE_ADDRESS + 0x018B, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter MinTimesToLearnBeforeIgnitionDetection = new UnitParameterByte("MinTimesToLearnBeforeIgnitionDetection", BASE_ADDRESS + 0x0197, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter ModemKeepPowerOnPd = new UnitParameterByte("ModemKeepPowerOnPd", BASE_ADDRESS + 0x019E, true, 0, 2, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter NumberOfFilteredSamplesBeforeReset = new UnitParameterUShort("NumberOfFilteredSamplesBeforeReset", BASE_ADDRESS + 0x014C, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter ParkingModeGpsFlag = new UnitParameterByte("ParkingModeGpsFlag", BASE_ADDRESS + 0x0152, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter PeriodicWakeupTime = new UnitParameterUShort("PeriodicWakeupTime", BASE_ADDRESS + 0x014E, true, ParameterSecurityLevel.Daf, 0, 65535, false, true, true);
        public readonly IUnitParameter PowerDownPollingPeriod = new UnitParameterByte("PowerDownPollingPeriod", BASE_ADDRESS + 0x00E9, true, 0, 10, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter PowerDownReportThreshold = new UnitParameterUShort("PowerDownReportThreshold", BASE_ADDRESS + 0x014A, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        public readonly IUnitParameter PsApproachingAfterDeceleration = new UnitParameterByte("PsApproachingAfterDeceleration", BASE_ADDRESS + 0x01C4, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter PsApproachingSpeedLimitThreshold = new UnitParameterByte("PsApproachingSpeedLimitThreshold", BASE_ADDRESS + 0x01C6, true, 0, 40, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter PsDecelerationDeltaForQuery = new UnitParameterByte("PsDecelerationDeltaForQuery", BASE_ADDRESS + 0x01CE, true, 1, 180, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter PsEnablePostedSpeed = new UnitParameterByte("PsEnablePostedSpeed", BASE_ADDRESS + 0x01C3, true, 0, 1, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// The upper number here is 65534, one below the 65535 used by most ushort entries.
        /// PsMessgaeRepetitionFrequency shares that upper number.
        /// </summary>
        public readonly IUnitParameter PsEventRegistrationGracePeriod = new UnitParameterUShort("PsEventRegistrationGracePeriod", BASE_ADDRESS + 0x01CA, true, ParameterSecurityLevel.NoAccess, 0, 65534, false, true, true);
        /// <summary>
        /// String entries take a byte length right after the address instead of a numeric pair.
        /// Twenty bytes from 0x01D3 end at 0x01E6, since 0x01D3 + 0x14 = 0x01E7, which is exactly
        /// where PsPortNumber begins. Lengthening this string would run into the port's bytes
        /// unless PsPortNumber and the array after it were moved as well.
        /// </summary>
        public readonly IUnitParameter PsIpAddress = new UnitParameterString("PsIpAddress", BASE_ADDRESS + 0x01D3, 20, true, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This ushort at 0x01C8 has the pair 30 and 65534. PsEventRegistrationGracePeriod follows
        /// at 0x01CA, PsQueryFrequency at 0x01CC and PsDecelerationDeltaForQuery at 0x01CE. The
        /// posted-speed byte flags and thresholds before it run from 0x01C3 to 0x01C7.
        /// </summary>
        public readonly IUnitParameter PsMessgaeRepetitionFrequency = new UnitParameterUShort("PsMessgaeRepetitionFrequency", BASE_ADDRESS + 0x01C8, true, ParameterSecurityLevel.NoAccess, 30, 65534, false, true, true);
        public readonly IUnitParameter PsMinimumSpeedForQuery = new UnitParameterByte("PsMinimumSpeedForQuery", BASE_ADDRESS + 0x01C5, true, 0, 180, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter PsPortNumber = new UnitParameterUShort("PsPortNumber", BASE_ADDRESS + 0x01E7, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        /// <summary>
        /// The pair here is 15 and 600, much narrower than the full ushort range most ushort
        /// entries pass.
        /// </summary>
        public readonly IUnitParameter PsQueryFrequency = new UnitParameterUShort("PsQueryFrequency", BASE_ADDRESS + 0x01CC, true, ParameterSecurityLevel.NoAccess, 15, 600, false, true, true);
        public readonly IUnitParameter PsSpeedLimitViolationTolerance = new UnitParameterByte("PsSpeedLimitViolationTolerance", BASE_ADDRESS + 0x01C7, true, 0, 40, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter RfAlmexEnabled = new UnitParameterByte("RfAlmexEnabled", BASE_ADDRESS + 0x01BB, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter RfEnableAudio = new UnitParameterByte("RfEnableAudio", BASE_ADDRESS + 0x01B9, true, 0, 7, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This is the only uint in the Rf group, and it covers 0x01BE through 0x01C1. It follows
        /// the single-byte Rf entries that run from RfNodesNumber at 0x01B7 to
        /// RfSeatbeltSensorInstalled at 0x01BD. The Ps entries resume at 0x01C3.
        /// </summary>
        public readonly IUnitParameter RfFunctionsForDiagnostics = new UnitParameterUInt("RfFunctionsForDiagnostics", BASE_ADDRESS + 0x01BE, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, true);
        public readonly IUnitParameter RfHealthFrequency = new UnitParameterByte("RfHealthFrequency", BASE_ADDRESS + 0x01BA, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter RfLearnNet = new UnitParameterByte("RfLearnNet", BASE_ADDRESS + 0x01B8, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter RfNetworkEnabled = new UnitParameterByte("RfNetworkEnabled", BASE_ADDRESS + 0x01BC, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter RfNodesNumber = new UnitParameterByte("RfNodesNumber", BASE_ADDRESS + 0x01B7, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter RfSeatbeltSensorInstalled = new UnitParameterByte("RfSeatbeltSensorInstalled", BASE_ADDRESS + 0x01BD, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter RfidMinBattery = new UnitParameterByte("RfidMinBattery", BASE_ADDRESS + 0x0189, true, 0, 255, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// RfidTimeWindowSize at 0x0139 and this entry at 0x013B are two-byte slots. After them
        /// come DriverIdMethod at 0x013D, RfidReaderInstalled at 0x013E and the ushort
        /// IgnitionFloorValue at 0x013F.
        /// </summary>
        public readonly IUnitParameter RfidMinReadRate = new UnitParameterUShort("RfidMinReadRate", BASE_ADDRESS + 0x013B, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        /// <summary>
        /// This is the only long entry and one of the few whose third argument is false. It takes
        /// eight bytes, 0x018F through 0x0196, which is why MinTimesToLearnBeforeIgnitionDetection
        /// sits at 0x0197. Its numeric pair is the whole long range, so the pair itself rules out
        /// no value.
        /// </summary>
        public readonly IUnitParameter RfidReaderId = new UnitParameterLong("RfidReaderId", BASE_ADDRESS + 0x018F, false, ParameterSecurityLevel.NoAccess, long.MinValue, long.MaxValue, false, true, false);
        public readonly IUnitParameter RfidReaderInstalled = new UnitParameterByte("RfidReaderInstalled", BASE_ADDRESS + 0x013E, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter RfidTimeWindowSize = new UnitParameterUShort("RfidTimeWindowSize", BASE_ADDRESS + 0x0139, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, true);
        public readonly IUnitParameter SensitivityFactorEn = new UnitParameterByte("SensitivityFactorEn", BASE_ADDRESS + 0x0113, true, 0, 1, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This runtime-status entry sits at 0x5001023C + 0x0002 = 0x5001023E, well below the CSQ
        /// entries in the same internal block. Like them, it passes false as the third argument and
        /// 0 and 255 as its pair.
        /// </summary>
        public readonly IUnitParameter SessionCurrentScore = new UnitParameterByte("SessionCurrentScore", INTERNAL_PARM_BASE_ADDRESS + 0x0002, false, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter SpeedAccLinearRegressionWeight = new UnitParameterByte("SpeedAccLinearRegressionWeight", BASE_ADDRESS + 0x017E, true, 0, 95, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter SpeedAccLinearRegressionWeightFactor = new UnitParameterByte("SpeedAccLinearRegressionWeightFactor", BASE_ADDRESS + 0x017B, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter SpeedAccMinSpeed = new UnitParameterByte("SpeedAccMinSpeed", BASE_ADDRESS + 0x017C, true, 0, 255, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This byte at 0x0188 has the pair 0 and 15 and a non-default security level. It sits
        /// between CalibrationOnDemandScheduling at 0x0187 and RfidMinBattery at 0x0189.
        /// </summary>
        public readonly IUnitParameter StartSessionConditions = new UnitParameterByte("StartSessionConditions", BASE_ADDRESS + 0x0188, true, 0, 15, ParameterSecurityLevel.Daf);
        /// <summary>
        /// The four suspect standard-deviation bytes are packed at 0x0180 through 0x0183. In
        /// address order they are OnOff upper, OnOn lower, Off upper, then Off timestamp, which is
        /// not the order in which they are declared.
        /// </summary>
        public readonly IUnitParameter SuspectOffTimestampStandardDeviation = new UnitParameterByte("SuspectOffTimestampStandardDeviation", BASE_ADDRESS + 0x0183, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter SuspectOffUpperValStandardDeviation = new UnitParameterByte("SuspectOffUpperValStandardDeviation", BASE_ADDRESS + 0x0182, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter SuspectOnOffUpperValStandardDeviation = new UnitParameterByte("SuspectOnOffUpperValStandardDeviation", BASE_ADDRESS + 0x0180, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter SuspectOnOnLowerValStandardDeviation = new UnitParameterByte("SuspectOnOnLowerValStandardDeviation", BASE_ADDRESS + 0x0181, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter TimeFromSessionStartToEventDetection = new UnitParameterByte("TimeFromSessionStartToEventDetection", BASE_ADDRESS + 0x018E, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter TimeInParkingMode = new UnitParameterByte("TimeInParkingMode", BASE_ADDRESS + 0x0150, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter TimeInSleepBeforeLearningIgnitionOff = new UnitParameterByte("TimeInSleepBeforeLearningIgnitionOff", BASE_ADDRESS + 0x016B, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter TypicalSensitivityFactor = new UnitParameterUInt("TypicalSensitivityFactor", BASE_ADDRESS + 0x010B, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter UseBinaryGps = new UnitParameterByte("UseBinaryGps", BASE_ADDRESS + 0x0146, true, 0, 255, ParameterSecurityLevel.Daf);
        public readonly IUnitParameter VoltageSamplesToLearnIgnitionOffInSleep = new UnitParameterUShort("VoltageSamplesToLearnIgnitionOffInSleep", BASE_ADDRESS + 0x016C, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter WakeFromXAcceleration = new UnitParameterByte("WakeFromXAcceleration", BASE_ADDRESS + 0x0149, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter WakeFromYAcceleration = new UnitParameterByte("WakeFromYAcceleration", BASE_ADDRESS + 0x0145, true, 0, 255, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This is the last declaration whose offset was chosen to fit the first layout. A new
        /// parameter for that range needs a free offset found by address, not one read off its
        /// position after this line.
        /// </summary>
        public readonly IUnitParameter WakeupFromIgnitionOff = new UnitParameterByte("WakeupFromIgnitionOff", BASE_ADDRESS + 0x018A, true, 0, 1, ParameterSecurityLevel.NoAccess);

        // No file gives an address for the parameters below; they are packed, in name order,
        // from BASE_ADDRESS + 0x0900, clear of both blocks above (see README, "Own ids").
        public readonly IUnitParameter Acc3dEventsForBearingCalib = new UnitParameterByte("Acc3dEventsForBearingCalib", BASE_ADDRESS + 0x0900, true, 0, 255, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// In this block, declaration order and address order coincide. Each offset is the previous
        /// entry's offset plus that entry's width: Acc3dEventsForBearingCalib is one byte at
        /// 0x0900, so this entry is at 0x0901. Inserting a new name in the middle would shift every
        /// later literal offset, while appending after VideoRecordButtonEnabled needs only the next
        /// free offset. Every entry from 0x0900 on uses NoAccess, and the wider types here all pass
        /// the trailing flags false, true, false.
        /// </summary>
        public readonly IUnitParameter Acc3dSensorEnabled = new UnitParameterByte("Acc3dSensorEnabled", BASE_ADDRESS + 0x0901, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter AlwaysAllowIgnition = new UnitParameterByte("AlwaysAllowIgnition", BASE_ADDRESS + 0x0902, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter AlwaysPlay360Voice = new UnitParameterByte("AlwaysPlay360Voice", BASE_ADDRESS + 0x0903, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter BackingVoiceEnable = new UnitParameterByte("BackingVoiceEnable", BASE_ADDRESS + 0x0904, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter BadEEPROMFlag = new UnitParameterByte("BadEEPROMFlag", BASE_ADDRESS + 0x0905, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter CollisionDetectionEnable = new UnitParameterByte("CollisionDetectionEnable", BASE_ADDRESS + 0x0906, true, 0, 1, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// CollisionDetectionSamplingRate at 0x0907 and CollisionDetectionSendU2HMessage at 0x0909
        /// take two bytes each. That places CollisionDetectionTriggerLocation, a byte, at 0x090B
        /// and CollisionDetectionTriggerThreshold at 0x090C.
        /// </summary>
        public readonly IUnitParameter CollisionDetectionSamplingRate = new UnitParameterUShort("CollisionDetectionSamplingRate", BASE_ADDRESS + 0x0907, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter CollisionDetectionSendU2HMessage = new UnitParameterUShort("CollisionDetectionSendU2HMessage", BASE_ADDRESS + 0x0909, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter CollisionDetectionTriggerLocation = new UnitParameterByte("CollisionDetectionTriggerLocation", BASE_ADDRESS + 0x090B, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter CollisionDetectionTriggerThreshold = new UnitParameterUShort("CollisionDetectionTriggerThreshold", BASE_ADDRESS + 0x090C, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        /// <summary>
        /// A uint spans four bytes, so 0x090E + 4 = 0x0912, where DebugParameter1 starts.
        /// DebugParameter1 through 4 then step by two up to 0x0918, and DefaultOperatorCode follows
        /// at 0x091A.
        /// </summary>
        public readonly IUnitParameter DebugFeatureExtended = new UnitParameterUInt("DebugFeatureExtended", BASE_ADDRESS + 0x090E, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter DebugParameter1 = new UnitParameterUShort("DebugParameter1", BASE_ADDRESS + 0x0912, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter DebugParameter2 = new UnitParameterUShort("DebugParameter2", BASE_ADDRESS + 0x0914, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter DebugParameter3 = new UnitParameterUShort("DebugParameter3", BASE_ADDRESS + 0x0916, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter DebugParameter4 = new UnitParameterUShort("DebugParameter4", BASE_ADDRESS + 0x0918, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter DefaultOperatorCode = new UnitParameterUShort("DefaultOperatorCode", BASE_ADDRESS + 0x091A, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter DistanceFilterMaxMetersPerSecond = new UnitParameterUShort("DistanceFilterMaxMetersPerSecond", BASE_ADDRESS + 0x091C, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter DriverButtonConfirmationSoundEnabled = new UnitParameterByte("DriverButtonConfirmationSoundEnabled", BASE_ADDRESS + 0x091E, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter DriverButtonInstalled = new UnitParameterByte("DriverButtonInstalled", BASE_ADDRESS + 0x091F, true, 0, 1, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This uint takes 0x0920 through 0x0923, so the next ushort, EnableBeidouGpsConstellation,
        /// starts at 0x0924. The four Enable ushorts after it step by two up to 0x092A.
        /// </summary>
        public readonly IUnitParameter DriversDBVersion = new UnitParameterUInt("DriversDBVersion", BASE_ADDRESS + 0x0920, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter EnableBeidouGpsConstellation = new UnitParameterUShort("EnableBeidouGpsConstellation", BASE_ADDRESS + 0x0924, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter EnableMobileyeImpactOnDisplayScore = new UnitParameterUShort("EnableMobileyeImpactOnDisplayScore", BASE_ADDRESS + 0x0926, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter EnableRedSpeedEvents = new UnitParameterUShort("EnableRedSpeedEvents", BASE_ADDRESS + 0x0928, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter EnableVoiceOnSafetyEvents = new UnitParameterUShort("EnableVoiceOnSafetyEvents", BASE_ADDRESS + 0x092A, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter ExtWatchDogResetFrequency = new UnitParameterUShort("ExtWatchDogResetFrequency", BASE_ADDRESS + 0x092C, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter ExtWatchDogTimeout = new UnitParameterUShort("ExtWatchDogTimeout", BASE_ADDRESS + 0x092E, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        /// <summary>
        /// ExtWatchDogTimeout ends at 0x092F, so this byte falls at 0x0930. GainX and GainY then
        /// take 0x0931 and 0x0933, and GpsBroadcastMode follows at 0x0935.
        /// </summary>
        public readonly IUnitParameter Force2gNetworkOnly = new UnitParameterByte("Force2gNetworkOnly", BASE_ADDRESS + 0x0930, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter GainX = new UnitParameterUShort("GainX", BASE_ADDRESS + 0x0931, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter GainY = new UnitParameterUShort("GainY", BASE_ADDRESS + 0x0933, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter GpsBroadcastMode = new UnitParameterByte("GpsBroadcastMode", BASE_ADDRESS + 0x0935, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter HDGPSMaximumDistanceDeviation = new UnitParameterUShort("HDGPSMaximumDistanceDeviation", BASE_ADDRESS + 0x0936, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter HDGPSMaximumHeadingDeviation = new UnitParameterUShort("HDGPSMaximumHeadingDeviation", BASE_ADDRESS + 0x0938, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter HDGPSMinimumDistanceDeviation = new UnitParameterUShort("HDGPSMinimumDistanceDeviation", BASE_ADDRESS + 0x093A, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter HighDefinitionGPSEnable = new UnitParameterByte("HighDefinitionGPSEnable", BASE_ADDRESS + 0x093C, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter HostStatusTestInterval = new UnitParameterUShort("HostStatusTestInterval", BASE_ADDRESS + 0x093D, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter IgnitionAllowedTime = new UnitParameterUShort("IgnitionAllowedTime", BASE_ADDRESS + 0x093F, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter IgnitionVoiceEnable = new UnitParameterByte("IgnitionVoiceEnable", BASE_ADDRESS + 0x0941, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter KeyAssociationTouchTime = new UnitParameterUShort("KeyAssociationTouchTime", BASE_ADDRESS + 0x0942, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter LandmarkHeadingTolerance = new UnitParameterUShort("LandmarkHeadingTolerance", BASE_ADDRESS + 0x0944, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        /// <summary>
        /// Each landmark alert group is a ushort duration followed by a byte sound number, so a
        /// group takes three bytes. Group 0 spans 0x0946 to 0x0948, group 1 0x0949 to 0x094B, group
        /// 2 0x094C to 0x094E and group 3 0x094F to 0x0951. LandmarksAlertingSystemEnable takes
        /// 0x0952.
        /// </summary>
        public readonly IUnitParameter LandmarksAlertGroup0SoundDuration = new UnitParameterUShort("LandmarksAlertGroup0SoundDuration", BASE_ADDRESS + 0x0946, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter LandmarksAlertGroup0SoundNumber = new UnitParameterByte("LandmarksAlertGroup0SoundNumber", BASE_ADDRESS + 0x0948, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter LandmarksAlertGroup1SoundDuration = new UnitParameterUShort("LandmarksAlertGroup1SoundDuration", BASE_ADDRESS + 0x0949, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter LandmarksAlertGroup1SoundNumber = new UnitParameterByte("LandmarksAlertGroup1SoundNumber", BASE_ADDRESS + 0x094B, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter LandmarksAlertGroup2SoundDuration = new UnitParameterUShort("LandmarksAlertGroup2SoundDuration", BASE_ADDRESS + 0x094C, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter LandmarksAlertGroup2SoundNumber = new UnitParameterByte("LandmarksAlertGroup2SoundNumber", BASE_ADDRESS + 0x094E, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter LandmarksAlertGroup3SoundDuration = new UnitParameterUShort("LandmarksAlertGroup3SoundDuration", BASE_ADDRESS + 0x094F, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter LandmarksAlertGroup3SoundNumber = new UnitParameterByte("LandmarksAlertGroup3SoundNumber", BASE_ADDRESS + 0x0951, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter LandmarksAlertingSystemEnable = new UnitParameterByte("LandmarksAlertingSystemEnable", BASE_ADDRESS + 0x0952, true, 0, 1, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This uint at 0x0953 gives 0x0953 + 4 = 0x0957 for LandmarksGpsValidTimeOut. It is one of
        /// the three uint entries in this block, along with DebugFeatureExtended and
        /// DriversDBVersion.
        /// </summary>
        public readonly IUnitParameter LandmarksDBVersion = new UnitParameterUInt("LandmarksDBVersion", BASE_ADDRESS + 0x0953, true, ParameterSecurityLevel.NoAccess, 0, uint.MaxValue, false, true, false);
        public readonly IUnitParameter LandmarksGpsValidTimeOut = new UnitParameterUShort("LandmarksGpsValidTimeOut", BASE_ADDRESS + 0x0957, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter LiveIdlingEnable = new UnitParameterByte("LiveIdlingEnable", BASE_ADDRESS + 0x0959, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter LiveIdlingPeriodicNotificationInterval = new UnitParameterUShort("LiveIdlingPeriodicNotificationInterval", BASE_ADDRESS + 0x095A, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter LiveIdlingStartEvent = new UnitParameterByte("LiveIdlingStartEvent", BASE_ADDRESS + 0x095C, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter MaximumHdopForSpeed = new UnitParameterUShort("MaximumHdopForSpeed", BASE_ADDRESS + 0x095D, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter MfvNumOfSamplesToEnd = new UnitParameterUShort("MfvNumOfSamplesToEnd", BASE_ADDRESS + 0x095F, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter MinTimeBetweenLandmarkAlerts = new UnitParameterUShort("MinTimeBetweenLandmarkAlerts", BASE_ADDRESS + 0x0961, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter MinimumSatellitesForSpeed = new UnitParameterByte("MinimumSatellitesForSpeed", BASE_ADDRESS + 0x0963, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter ModeLearnOnOff = new UnitParameterByte("ModeLearnOnOff", BASE_ADDRESS + 0x0964, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter NodeKeepAliveInterval = new UnitParameterUShort("NodeKeepAliveInterval", BASE_ADDRESS + 0x0965, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter PanicButtonEnabled = new UnitParameterByte("PanicButtonEnabled", BASE_ADDRESS + 0x0967, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter PlayBeepBeforeLandmarkAlerts = new UnitParameterByte("PlayBeepBeforeLandmarkAlerts", BASE_ADDRESS + 0x0968, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter PlayLandmarkAlertsTwice = new UnitParameterByte("PlayLandmarkAlertsTwice", BASE_ADDRESS + 0x0969, true, 0, 1, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// PsMaximumEventDuration at 0x096A and PsRedEventLimitViolationTolerance at 0x096C are
        /// two-byte slots. The byte flags RelayBoxInstalled and SendLandmarkAlertExtendedMessage
        /// follow at 0x096E and 0x096F.
        /// </summary>
        public readonly IUnitParameter PsMaximumEventDuration = new UnitParameterUShort("PsMaximumEventDuration", BASE_ADDRESS + 0x096A, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter PsRedEventLimitViolationTolerance = new UnitParameterUShort("PsRedEventLimitViolationTolerance", BASE_ADDRESS + 0x096C, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter RelayBoxInstalled = new UnitParameterByte("RelayBoxInstalled", BASE_ADDRESS + 0x096E, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter SendLandmarkAlertExtendedMessage = new UnitParameterByte("SendLandmarkAlertExtendedMessage", BASE_ADDRESS + 0x096F, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter SpeedValidatorEnable = new UnitParameterByte("SpeedValidatorEnable", BASE_ADDRESS + 0x0970, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter SpeedValidatorHeadingChangeFactor = new UnitParameterUShort("SpeedValidatorHeadingChangeFactor", BASE_ADDRESS + 0x0971, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter SpeedValidatorInvalidatePosition = new UnitParameterUShort("SpeedValidatorInvalidatePosition", BASE_ADDRESS + 0x0973, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        /// <summary>
        /// The speed-validator run is one byte for SpeedValidatorEnable at 0x0970, followed by six
        /// ushorts at 0x0971, 0x0973, 0x0975, 0x0977, 0x0979 and 0x097B. StartInhibitFailSafeEnable
        /// then takes 0x097D.
        /// </summary>
        public readonly IUnitParameter SpeedValidatorMaxGRPOintsForHeading = new UnitParameterUShort("SpeedValidatorMaxGRPOintsForHeading", BASE_ADDRESS + 0x0975, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter SpeedValidatorMinimumSpeed = new UnitParameterUShort("SpeedValidatorMinimumSpeed", BASE_ADDRESS + 0x0977, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter SpeedValidatorSpeedCalcGap = new UnitParameterUShort("SpeedValidatorSpeedCalcGap", BASE_ADDRESS + 0x0979, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter SpeedValidatorTimeInterval = new UnitParameterUShort("SpeedValidatorTimeInterval", BASE_ADDRESS + 0x097B, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter StartInhibitFailSafeEnable = new UnitParameterByte("StartInhibitFailSafeEnable", BASE_ADDRESS + 0x097D, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter TimeBetweenModeLearn = new UnitParameterUShort("TimeBetweenModeLearn", BASE_ADDRESS + 0x097E, true, ParameterSecurityLevel.NoAccess, 0, 65535, false, true, false);
        public readonly IUnitParameter TripHealthMessageEnable = new UnitParameterByte("TripHealthMessageEnable", BASE_ADDRESS + 0x0980, true, 0, 1, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter UartPortFunction = new UnitParameterByte("UartPortFunction", BASE_ADDRESS + 0x0981, true, 0, 255, ParameterSecurityLevel.NoAccess);
        public readonly IUnitParameter UseDriversDB = new UnitParameterByte("UseDriversDB", BASE_ADDRESS + 0x0982, true, 0, 1, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This is a 17-byte string at 0x0983. Since 0x0983 + 0x11 = 0x0994,
        /// VideoRecordButtonEnabled follows directly, and changing this length without moving that
        /// entry would make the two overlap.
        /// </summary>
        public readonly IUnitParameter VIN = new UnitParameterString("VIN", BASE_ADDRESS + 0x0983, 17, true, ParameterSecurityLevel.NoAccess);
        /// <summary>
        /// This is the last and highest entry, a byte at 0x0994, so the next free offset in this
        /// block is 0x0995. All addresses are constant int expressions, and C# rejects at compile
        /// time any constant sum that overflows int. The largest sum here, 0x5000FC00 + 0x0994,
        /// stays well below int.MaxValue.
        /// </summary>
        public readonly IUnitParameter VideoRecordButtonEnabled = new UnitParameterByte("VideoRecordButtonEnabled", BASE_ADDRESS + 0x0994, true, 0, 1, ParameterSecurityLevel.NoAccess);
    }
}
