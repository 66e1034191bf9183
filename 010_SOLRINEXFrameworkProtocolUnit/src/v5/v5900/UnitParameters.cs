/*
 * Builds the parameter table for the v5900 layout on top of the v5417 one. The constructor first
 * passes a block of names to AddObsoleteParameter. It then registers new typed entries with
 * AddParameter. Each entry sits at ParamsAddressStart plus a literal offset and carries a flag and
 * security level Level50, and string entries also take a length. All of this runs once, at
 * construction, and the constructor is internal, so only this assembly can build the table.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5900
{
    public class UnitParameters : v5417.UnitParameters
    {
        /// <summary>
        /// The read range goes unchanged to the v5417 constructor, which runs before any line here,
        /// so every call below runs after the base constructor's work.
        /// </summary>
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // Names are plain strings the compiler cannot check, so a misspelling here would still
            // build; what AddObsoleteParameter does with each name is decided in the base class.
            AddObsoleteParameter("FirstPowerUp");
            AddObsoleteParameter("CalibX");
            AddObsoleteParameter("CalibY");
            AddObsoleteParameter("CalibZ");
            AddObsoleteParameter("DallasBuzzerTimer");
            AddObsoleteParameter("SoftwareVersion");
            AddObsoleteParameter("BuzzerFlag");
            AddObsoleteParameter("Sensitivity");
            AddObsoleteParameter("SpeedBuzzer");
            AddObsoleteParameter("SvdMatrixA11");
            AddObsoleteParameter("SvdMatrixA12");
            AddObsoleteParameter("SvdMatrixA13");
            AddObsoleteParameter("SvdMatrixA21");
            AddObsoleteParameter("SvdMatrixA22");
            AddObsoleteParameter("SvdMatrixA23");
            AddObsoleteParameter("SvdMatrixA31");
            AddObsoleteParameter("SvdMatrixA32");
            AddObsoleteParameter("SvdMatrixA33");
            AddObsoleteParameter("SpeakerGainLevel");
            AddObsoleteParameter("TreeCS");
            AddObsoleteParameter("FilterAvgInterval");
            AddObsoleteParameter("WorkingMode");
            AddObsoleteParameter("ModemId");
            AddObsoleteParameter("SimId");
            AddObsoleteParameter("PowerDownPollingPeriod");
            AddObsoleteParameter("MnvBlinkingDuration");
            AddObsoleteParameter("AccXDeltaBetweenSamples");
            AddObsoleteParameter("XSlopBiasRange");
            AddObsoleteParameter("AccDeltaFromMedian");
            AddObsoleteParameter("AccCountBetweenTwoSamples");
            AddObsoleteParameter("GPSMultFactor");
            AddObsoleteParameter("AbnormalSpeedLimit");
            AddObsoleteParameter("YellowScore");
            AddObsoleteParameter("RedScore");
            AddObsoleteParameter("ScoreReduceTime");
            AddObsoleteParameter("ScoreReduceValue");
            AddObsoleteParameter("CalibDataOnOff");
            AddObsoleteParameter("MatrixDataOnOff");
            AddObsoleteParameter("NoComResetTimer");
            AddObsoleteParameter("DriverIdInBP");
            AddObsoleteParameter("IgnitionMode");
            AddObsoleteParameter("MinSatNum");
            AddObsoleteParameter("MaxTimeBetweenEvToGPS");
            AddObsoleteParameter("TypicalSensitivityFactor");
            AddObsoleteParameter("AccSampleCount");
            AddObsoleteParameter("SensitivityFactorEn");
            AddObsoleteParameter("AccSmoothExpMult");
            AddObsoleteParameter("CfgMaxEigenValueMultAddr");
            AddObsoleteParameter("CfgMaxEigenValueAddAddr");
            AddObsoleteParameter("IgnitionOnDeltaV");
            AddObsoleteParameter("IgnitionOffDeltaV");
            AddObsoleteParameter("IgnitionOnDeltaT");
            AddObsoleteParameter("IgnitionOffDeltaT");
            AddObsoleteParameter("IgnitionOnCheckpointAmount");
            AddObsoleteParameter("IgnitionOffCheckpointAmount");
            AddObsoleteParameter("PdTime2SleepWhileIgnitionOn");
            AddObsoleteParameter("HwVersionNumber");
            AddObsoleteParameter("IgnitionDongleCompensationState");
            AddObsoleteParameter("IgnitionDongleDeviationValue");

            // A second block of names follows the same pattern; the blank line only groups them
            // and does not change the order of calls.
            AddObsoleteParameter("AccYDeltaFromMedian");
            AddObsoleteParameter("AggregatesOdometer");
            AddObsoleteParameter("InstallationTimeout");
            AddObsoleteParameter("MaxEigenValueMult");
            AddObsoleteParameter("MaxEigenValueAdd");
            AddObsoleteParameter("GreenEventsEnable");
            AddObsoleteParameter("AccYSlopBiasRange");
            AddObsoleteParameter("AccYDeltaBetweenSamples");
            AddObsoleteParameter("AccYSlopBiasEnabled");
            AddObsoleteParameter("AccYCountBetweenTwoSamples");
            AddObsoleteParameter("AccYSmoothExpMult");
            AddObsoleteParameter("AccXSlopBiasEnabled");
            AddObsoleteParameter("CalibProcessOnOff");

            // add new parameters
            AddParameter(new UnitParameterInt("eventsManager_keyExpireTime", ParamsAddressStart + 1032, true, ParameterSecurityLevel.Level50));
            // Each offset is written as a literal rather than computed from the previous entry, so
            // moving or resizing one means checking its neighbours by hand; the Int above sits at
            // 1032 and this Byte at 1040.
            AddParameter(new UnitParameterByte("kinematics_sampleRate", ParamsAddressStart + 1040, true, ParameterSecurityLevel.Level50));

            // The Int entries from here run at 1042, 1046, 1050 and 1054, each a step of 4 from
            // the last.
            AddParameter(new UnitParameterInt("communicator_SOLRINEXSrvChannel_dup_filter_time", ParamsAddressStart + 1042, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterInt("communicator_channel_response_timeout", ParamsAddressStart + 1046, true, ParameterSecurityLevel.Level50));

            AddParameter(new UnitParameterInt("eventsManager_timeToSpeedEvent",ParamsAddressStart + 1050 , true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterInt("system_bitTimeout",ParamsAddressStart + 1054, true, ParameterSecurityLevel.Level50));
            // For strings the third argument is a length, and here it matches the step to the next
            // entry: 1058 plus 20 gives 1078, where channel_1_name starts, and 1078 plus 20 gives
            // 1098.
            AddParameter(new UnitParameterString("communicator_PrimaryChannelName", ParamsAddressStart + 1058, 20, true, ParameterSecurityLevel.Level50));
            // This entry and channel_1_class pass false as the flag where most entries pass true;
            // the meaning of that flag is set by the parameter classes.
            AddParameter(new UnitParameterString("communicator_channel_1_name", ParamsAddressStart + 1078, 20, false, ParameterSecurityLevel.Level50));
            // With length 100 from 1098 this string reaches 1198, while the next entry starts at
            // 2098, so offsets 1198 to 2097 are not assigned by this class.
            AddParameter(new UnitParameterString("communicator_channel_1_class", ParamsAddressStart + 1098, 100, false, ParameterSecurityLevel.Level50));
            // Status and verify_host are length-3 strings: 2098 plus 3 gives 2101, and 2101 plus 3
            // gives 2104, two short of the Int at 2106.
            AddParameter(new UnitParameterString("communicator_channel_1_status", ParamsAddressStart + 2098, 3, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterString("communicator_SOLRINEXSrvChannel_verify_host", ParamsAddressStart + 2101, 3, true, ParameterSecurityLevel.Level50));
            // The five score Ints sit at 2106 to 2122 in steps of 4, closing the Int run before
            // the Byte at 2126.
            AddParameter(new UnitParameterInt("eventsManager_maxScore", ParamsAddressStart + 2106, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterInt("eventsManager_speedEventScoreIncreaseTime", ParamsAddressStart + 2110, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterInt("eventsManager_speedEventScoreIncreaseVal", ParamsAddressStart + 2114, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterInt("eventsManager_scoreReduceTime", ParamsAddressStart + 2118, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterInt("eventsManager_scoreReduceVal", ParamsAddressStart + 2122, true, ParameterSecurityLevel.Level50));
            // The Byte entries here are spaced 2126, 2130, 2138 and 2146, steps of 4, 8 and 8,
            // unlike the step of 1 between the Bytes at 2208 and 2209.
            AddParameter(new UnitParameterByte("system_redirectLog",ParamsAddressStart + 2126, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterByte("events_movementOnThreshold",ParamsAddressStart + 2130, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterByte("events_movementOffAccThreshold",ParamsAddressStart + 2138, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterByte("events_movementOffSpeedThreshold", ParamsAddressStart + 2146, true, ParameterSecurityLevel.Level50));
            // The two default strings fit end to end: 2154 plus 10 gives 2164, and 2164 plus 40
            // gives 2204, where the first Short begins.
            AddParameter(new UnitParameterString("communicator_Default_UserName", ParamsAddressStart + 2154, 10, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterString("communicator_Default_HostName", ParamsAddressStart + 2164, 40, true, ParameterSecurityLevel.Level50));

            // From 2204 to 2212 offsets step by 2 after each Short and by 1 after each Byte: 2204,
            // 2206, 2208, 2209, 2210, then the string at 2212.
            AddParameter(new UnitParameterShort("kinematics_alignXYCalibrationLength", ParamsAddressStart + 2204, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterShort("kinematics_standingCalibrationLength", ParamsAddressStart + 2206, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterByte("kinematics_drivingCalibrationRequired", ParamsAddressStart + 2208, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterByte("voltageReportOnMovementDetectionEnabled", ParamsAddressStart + 2209, true, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterShort("ignitionDetection_voltageReportInterval", ParamsAddressStart + 2210, true, ParameterSecurityLevel.Level50));
            // The channel 2 entries repeat channel 1's lengths and flags (20, 100, 3; false,
            // false, true) but lie end to end: 2212 plus 20 gives 2232, and 2232 plus 100 gives
            // 2332.
            AddParameter(new UnitParameterString("communicator_channel_2_name", ParamsAddressStart + 2212, 20, false, ParameterSecurityLevel.Level50));
            AddParameter(new UnitParameterString("communicator_channel_2_class", ParamsAddressStart + 2232, 100, false, ParameterSecurityLevel.Level50));
            // This is the last entry, ending at 2335 with length 3; an entry added after it would
            // start at 2335 to follow on without overlap.
            AddParameter(new UnitParameterString("communicator_channel_2_status", ParamsAddressStart + 2332, 3, true, ParameterSecurityLevel.Level50));
        }
    }
}
