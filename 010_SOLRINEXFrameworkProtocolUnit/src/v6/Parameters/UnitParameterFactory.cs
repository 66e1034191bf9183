/*
 * Builds one shared catalog of unit configuration parameter descriptors. Each is an IUnitParameter
 * created with a name string, an absolute address (BASE_ADDRESS plus an offset) and a security
 * level, plus either a lower and upper bound for numeric kinds or a length for strings. Offsets
 * are packed so a field usually starts where the previous one's width ends: SupportEmail at 0x7
 * with length 100 ends where SoftwareVersion starts, at 0x6B. Callers reach the descriptors
 * through the static Factory instance, whose creation runs all field initializers once.
 * Declaration order does not follow address order, so check offsets, not source position, when
 * placing a new field.
 */
using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Parameters
{
    /// <summary>
    /// Holds the descriptors as public readonly instance fields rather than statics, so each is
    /// reached as UnitParameterFactory.Factory.Name, and no reference can be reassigned once
    /// construction ends. There are no methods. Adding a parameter means adding a field whose
    /// offset does not overlap its neighbours. Widths follow the spacing used here: one byte for
    /// UnitParameterByte, two for the short kinds, four for the int kinds, and the given length for
    /// strings.
    /// </summary>
    public class UnitParameterFactory
    {
        /// <summary>
        /// Base address for all built-in unit configuration parameters
        /// </summary>
        private const int BASE_ADDRESS = 0x50010000;

        /// <summary>
        /// Unique ID that identifies a specific Asimov equipped unit
        /// </summary>
        public readonly IUnitParameter UnitId = new UnitParameterUInt("UnitId",
                                                                      BASE_ADDRESS + 0x0, false,
                                                                      ParameterSecurityLevel.Compatability,
                                                                      0u, uint.MaxValue, false, true, false);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// The number associated with the current session
        /// </summary>
        public readonly IUnitParameter SessionNumber = new UnitParameterUShort("SessionNumber",
                                                                               BASE_ADDRESS + 0x4, false,
                                                                               ParameterSecurityLevel.Compatability,
                                                                               0, ushort.MaxValue, false, true, false);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Identifies the amount of time which should elapse (and therefore invoke a timeout)
        /// until a session is assumed to have ended
        /// </summary>
        public readonly IUnitParameter SessionTimeout = new UnitParameterByte("SessionTimeout", BASE_ADDRESS + 0x6, true,
                                                                              ParameterSecurityLevel.Compatability,
                                                                              1, byte.MaxValue, false, true, true);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// The email address for resolving issues and obtaining information regarding Asimov (ASCII, 100, max)
        /// </summary>
        public readonly IUnitParameter SupportEmail = new UnitParameterString("SupportEmail", BASE_ADDRESS + 0x7, 100,
                                                                               true,
                                                                               ParameterSecurityLevel.Compatability,
                                                                               false, true, true);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// The version identifier of the installed software, specified as Asimov SW version (major)(minor)(point)
        /// (Q1, Q2, Q3 &amp; Q4 respectively)
        /// </summary>
        public readonly IUnitParameter SoftwareVersion = new UnitParameterUShort("SoftwareVersion",
                                                                                 BASE_ADDRESS + 0x6B, false,
                                                                                 ParameterSecurityLevel.Compatability,
                                                                                 0, ushort.MaxValue, false, true, false);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Specifies the version of the device's hardware and operating system
        /// (to enable the server to determine which firmware revision
        /// is applicable for OTA upgrade)
        /// kIpmfguAddrHardwareOsVersion   = 0x6D
        /// </summary>
        public readonly IUnitParameter HardwareOSVersion = new UnitParameterString("HardwareOSVersion",
                                                                                    BASE_ADDRESS + 0x6D, 20, false,
                                                                                    ParameterSecurityLevel.
                                                                                        Compatability,
                                                                                    false, true, false);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Specifies the type of hardware installed in the unit
        /// </summary>
        public readonly IUnitParameter HardwareType = new UnitParameterString("HardwareType", BASE_ADDRESS + 0x81,
                                                                              50, false,
                                                                              ParameterSecurityLevel.Compatability,
                                                                              false, true, false);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Version of Asimov embedded software
        /// </summary>
        public readonly IUnitParameter AsimovVersion = new UnitParameterString("AsimovVersion", BASE_ADDRESS + 0xB3,
                                                                               15, false,
                                                                               ParameterSecurityLevel.Compatability,
                                                                               false, true, false);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Specifies the time interval for purpose of re-checking time of day parameters
        /// such as quality hours based on periodic wakeup interval
        /// </summary>
        public readonly IUnitParameter PeriodicWakeupTime = new UnitParameterUShort("PeriodicWakeupTime", BASE_ADDRESS + 0xC2,
                                                                         true, ParameterSecurityLevel.Compatability,
                                                                         0, ushort.MaxValue, false, true, true);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// How wide is it in pixels
        /// </summary>
        public readonly IUnitParameter ResolutionWidth = new UnitParameterUShort("ResolutionWidth", (BASE_ADDRESS + 0xC4),
                                                                                 false,
                                                                                 ParameterSecurityLevel.Compatability,
                                                                                 0, ushort.MaxValue, false, true, false);

        //------------------------------------------------------------------------------------------

        /**
        * How long is it in pixels
        */
       public readonly IUnitParameter ResolutionHeight = new UnitParameterUShort("ResolutionHeight", (BASE_ADDRESS + 0xC6),
                                                                                 false,
                                                                                 ParameterSecurityLevel.Compatability,
                                                                                 0, ushort.MaxValue, false, true, false);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Accelerometer manufacturer (ASCII, 35, null) - valid only for Beta3 devices
        /// </summary>
        public readonly IUnitParameter AccelerometerType = new UnitParameterString("AccelerometerType",
                                                                                   BASE_ADDRESS + 0xC8, 35, false,
                                                                                   ParameterSecurityLevel.Compatability,
                                                                                   false, true, false);

        //------------------------------------------------------------------------------------------

        /**
        * DebugUI.MinLogLevel
        *
        * Specifies the minimum event level that should be displayed by the
        * debugging UI.
        *
        */
       public readonly IUnitParameter MinLogLevel = new UnitParameterUShort("MinLogLevel",
                                                                             (BASE_ADDRESS + 0xEB), true,
                                                                             ParameterSecurityLevel.Compatability,
                                                                             200, 2000, false, true, true);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Specifies the server host IP address 
        /// </summary>
        public readonly IUnitParameter HostIP = new UnitParameterString("HostIP", (BASE_ADDRESS + 0x1F4), 100, true,
                                                                        ParameterSecurityLevel.Service,
                                                                        false, true, true);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Specifies the server host port through which connections are established
        /// </summary>
        public readonly IUnitParameter HostPort = new UnitParameterUShort("HostPort",
                                                                          (BASE_ADDRESS + 0x258), true,
                                                                          ParameterSecurityLevel.Service,
                                                                          1000, ushort.MaxValue, false, true, true);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Specifies the URL for GatweayFacade
        /// </summary>
        public readonly IUnitParameter FacadeUrl = new UnitParameterString("FacadeUrl",
                                                                          (BASE_ADDRESS + 0x25A), 200, true,
                                                                          ParameterSecurityLevel.Service,
                                                                          false, true, true);

        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Used to inform the unit about the version of its profile
        /// </summary>
        public readonly IUnitParameter ProfileVersion = new UnitParameterUShort("ProfileVersion",
                                                                                (BASE_ADDRESS + 0x3E8), false,
                                                                                ParameterSecurityLevel.Compatability,
                                                                                0, ushort.MaxValue, false, true, false);
        /// <summary>
        /// Sits at 0x3EA, right after ProfileVersion's two bytes at 0x3E8-0x3E9, so its absolute
        /// address is 0x50010000 + 0x3EA = 0x500103EA. It is set at Manufacturer level, and its
        /// bounds stop at 250 rather than byte.MaxValue, so 251 to 255 fall outside the given
        /// range.
        /// </summary>
        public readonly IUnitParameter SpeedAlert = new UnitParameterByte("SpeedAlert", (BASE_ADDRESS + 0x3EA), true,
                                                                          ParameterSecurityLevel.Manufacturer,
                                                                          0, 250, false, true, true);
        /// <summary>
        /// One byte at 0x3EB, also at Manufacturer level, with bounds 0 to 32. SafeSpeedGap at
        /// 0x3F6 has the same 0 to 32 range but Backend level, so these two fields with matching
        /// bounds sit under different security levels.
        /// </summary>
        public readonly IUnitParameter SpeedGap = new UnitParameterByte("SpeedGap", (BASE_ADDRESS + 0x3EB), true,
                                                                        ParameterSecurityLevel.Manufacturer,
                                                                        0, 32, false, true, true);
        /// <summary>
        /// Backend-level byte at 0x3EC with bounds 20 to 80. RedScore below shares the upper bound
        /// of 80 but has a lower bound one higher, 21.
        /// </summary>
        public readonly IUnitParameter YellowScore = new UnitParameterByte("YellowScore", (BASE_ADDRESS + 0x3EC), true,
                                                                           ParameterSecurityLevel.Backend,
                                                                           20, 80, false, true, true);
        /// <summary>
        /// Byte at 0x3ED with bounds 21 to 80. The bounds are set per field, and nothing here ties
        /// this value to YellowScore's, so a RedScore below YellowScore is still within both
        /// ranges.
        /// </summary>
        public readonly IUnitParameter RedScore = new UnitParameterByte("RedScore", (BASE_ADDRESS + 0x3ED), true,
                                                                        ParameterSecurityLevel.Backend,
                                                                        21, 80, false, true, true);
        /// <summary>
        /// The name string passed is "GreenEventsEnable", one letter shorter than the field name,
        /// so anything matching on the name string sees that spelling. It is a byte at 0x3EE with
        /// bounds 0 and 1, the same 0/1 pattern as the other enable flags.
        /// </summary>
        public readonly IUnitParameter GreenEventsEnabled = new UnitParameterByte("GreenEventsEnable",
                                                                                  (BASE_ADDRESS + 0x3EE), true,
                                                                                  ParameterSecurityLevel.Compatability,
                                                                                  0, 1, false, true, true);
        /// <summary>
        /// Unsigned 16-bit field at 0x3EF-0x3F0, which is why ScoreSpeedIncrement starts at 0x3F1.
        /// The odd starting offset shows the layout is byte-packed with no alignment padding.
        /// </summary>
        public readonly IUnitParameter ScoreReduce = new UnitParameterUShort("ScoreReduce", (BASE_ADDRESS + 0x3EF), true,
                                                                             ParameterSecurityLevel.Backend,
                                                                             0, ushort.MaxValue, false, true, true);
        /// <summary>
        /// Two bytes at 0x3F1-0x3F2 with the full ushort range 0 to 65535. It is Backend level,
        /// like the score fields around it.
        /// </summary>
        public readonly IUnitParameter ScoreSpeedIncrement = new UnitParameterUShort("ScoreSpeedIncrement",
                                                                                     (BASE_ADDRESS + 0x3F1), true,
                                                                                     ParameterSecurityLevel.Backend,
                                                                                     0, ushort.MaxValue, false, true, true);
        /// <summary>
        /// Two bytes at 0x3F3-0x3F4 with the full ushort range. VSPRecoverReset at 0x3F5 depends on
        /// this width, so switching this field to a four-byte kind would overlap it.
        /// </summary>
        public readonly IUnitParameter GPSTrackingInterval = new UnitParameterUShort("GPSTrackingInterval",
                                                                                     (BASE_ADDRESS + 0x3F3), true,
                                                                                     ParameterSecurityLevel.Backend,
                                                                                     0, ushort.MaxValue, false, true, true);
        /// <summary>
        /// A 0/1 byte at 0x3F5 at Compatability level, while most of the neighbouring score fields
        /// are Backend. Blank lines follow, but the offsets continue without a gap from 0x3F5 to
        /// 0x3F6.
        /// </summary>
        public readonly IUnitParameter VSPRecoverReset = new UnitParameterByte("VSPRecoverReset",
                                                                               (BASE_ADDRESS + 0x3F5), true,
                                                                               ParameterSecurityLevel.Compatability,
                                                                               0, 1, false, true, true);


        /// <summary>
        /// Byte at 0x3F6 with bounds 0 to 32, the same range as SpeedGap at 0x3EB but at Backend
        /// rather than Manufacturer level.
        /// </summary>
        public readonly IUnitParameter SafeSpeedGap = new UnitParameterByte("SafeSpeedGap", (BASE_ADDRESS + 0x3F6), true,
                                                                            ParameterSecurityLevel.Backend,
                                                                            0, 32, false, true, true);
        /// <summary>
        /// Byte at 0x3F7 with the full byte range. The next offset, 0x3F8, opens the block under
        /// the comment that follows.
        /// </summary>
        public readonly IUnitParameter TimeToOpenSpeedEvent = new UnitParameterByte("TimeToOpenSpeedEvent",
                                                                                    (BASE_ADDRESS + 0x3F7), true,
                                                                                    ParameterSecurityLevel.Compatability,
                                                                                    0, byte.MaxValue, false, true, true);

        //Voiding Start-Stops parameters
        public readonly IUnitParameter VspLaneChangeMaxThreshold = new UnitParameterByte("VspLaneChangeMaxThreshold",
                                                                                         (BASE_ADDRESS + 0x3F8), true,
                                                                                         ParameterSecurityLevel.Compatability,
                                                                                         0, byte.MaxValue, false, true, true);
        /// <summary>
        /// Byte at 0x3F9, directly after VspLaneChangeMaxThreshold at 0x3F8. Both take the full 0
        /// to 255 range, so nothing in these bounds keeps this value at or below the Max one.
        /// </summary>
        public readonly IUnitParameter VspLaneChangeMinThreshold = new UnitParameterByte("VspLaneChangeMinThreshold",
                                                                                         (BASE_ADDRESS + 0x3F9), true,
                                                                                         ParameterSecurityLevel.Compatability,
                                                                                         0, byte.MaxValue, false, true, true);
        /// <summary>
        /// Byte at 0x3FA with the full byte range. It is the last single-byte field before the
        /// two-byte change factor at 0x3FB.
        /// </summary>
        public readonly IUnitParameter VspLaneChangeMidThresholdSpeed =
            new UnitParameterByte("VspLaneChangeMidThresholdSpeed", (BASE_ADDRESS + 0x3FA), true,
                                  ParameterSecurityLevel.Compatability,
                                  0, byte.MaxValue, false, true, true);

        /// <summary>
        /// Signed 16-bit field at 0x3FB-0x3FC with bounds 0 to 30000. Although the kind is signed,
        /// the lower bound rules out negatives and the upper bound stays below short.MaxValue
        /// (32767).
        /// </summary>
        public readonly IUnitParameter VspLaneChangeThresholdChangeFactor =
           new UnitParameterShort("VspLaneChangeThresholdChangeFactor", (BASE_ADDRESS + 0x3FB), true,
                                  ParameterSecurityLevel.Compatability,
                                  0, 30000, false, true, true);
        /// <summary>
        /// Byte at 0x3FD, placed right after the two bytes of the change factor (0x3FB + 2 =
        /// 0x3FD).
        /// </summary>
        public readonly IUnitParameter VspLaneChangeSecondHalfThreshold =
            new UnitParameterByte("VspLaneChangeSecondHalfThreshold", (BASE_ADDRESS + 0x3FD), true,
                                  ParameterSecurityLevel.Compatability,
                                  0, byte.MaxValue, false, true, true);
        /// <summary>
        /// Signed 16-bit field at 0x3FE-0x3FF with bounds 0 to 30000, like the change factor. It
        /// ends just before VspAccelerationMinGpsSpeedChange at 0x400.
        /// </summary>
        public readonly IUnitParameter VspAccelerationMinDuration = new UnitParameterShort("VspAccelerationMinDuration",
                                                                                           (BASE_ADDRESS + 0x3FE), true,
                                                                                           ParameterSecurityLevel.
                                                                                               Compatability,
                                                                                           0, 30000, false, true, true);
        /// <summary>
        /// Signed 16-bit field at 0x400-0x401 with bounds -200 to 200. The negative lower bound
        /// needs a signed kind, since UnitParameterUShort cannot hold -200.
        /// </summary>
        public readonly IUnitParameter VspAccelerationMinGpsSpeedChange =
            new UnitParameterShort("VspAccelerationMinGpsSpeedChange", (BASE_ADDRESS + 0x400), true,
                                   ParameterSecurityLevel.Compatability,
                                   -200, 200, false, true, true);
        /// <summary>
        /// Byte at 0x402 with the full byte range.
        /// </summary>
        public readonly IUnitParameter VspAccelerationMinEndSpeed = new UnitParameterByte("VspAccelerationMinEndSpeed",
                                                                                          (BASE_ADDRESS + 0x402), true,
                                                                                          ParameterSecurityLevel.Compatability,
                                                                                          0, byte.MaxValue, false, true, true);
        /// <summary>
        /// Signed 16-bit field at 0x403-0x404 with the same -200 to 200 bounds as its acceleration
        /// counterpart at 0x400.
        /// </summary>
        public readonly IUnitParameter VspBrakingMinGpsSpeedChange = new UnitParameterShort("VspBrakingMinGpsSpeedChange",
                                                                                            (BASE_ADDRESS + 0x403), true,
                                                                                            ParameterSecurityLevel.
                                                                                                Compatability,
                                                                                            -200, 200, false, true, true);
        /// <summary>
        /// Signed 16-bit field at 0x405-0x406 with bounds 0 to 30000. It ends at 0x406, which is
        /// why EDThresholdLevelVertical0 starts at 0x407.
        /// </summary>
        public readonly IUnitParameter VspBrakingMinDurationForGpsFilter =
            new UnitParameterShort("VspBrakingMinDurationForGpsFilter", (BASE_ADDRESS + 0x405), true,
                                   ParameterSecurityLevel.Compatability,
                                   0, 30000, false, true, true);

        //Event Detection parameters
        public readonly IUnitParameter EDThresholdLevelVertical0 = new UnitParameterByte("EDThresholdLevelVertical0",
                                                                                         (BASE_ADDRESS + 0x407), true,
                                                                                         ParameterSecurityLevel.
                                                                                             Compatability,
                                                                                         5, 100, false, true, true);
        /// <summary>
        /// Byte at 0x408, one past Vertical0 at 0x407. All three Vertical fields share bounds 5 to
        /// 100, so 0 through 4 fall outside the given range.
        /// </summary>
        public readonly IUnitParameter EDThresholdLevelVertical1 = new UnitParameterByte("EDThresholdLevelVertical1",
                                                                                         (BASE_ADDRESS + 0x408), true,
                                                                                         ParameterSecurityLevel.
                                                                                             Compatability,
                                                                                         5, 100, false, true, true);
        /// <summary>
        /// Byte at 0x409, the last of the three. PostedSpeedEnabled follows at 0x40A with no gap.
        /// </summary>
        public readonly IUnitParameter EDThresholdLevelVertical2 = new UnitParameterByte("EDThresholdLevelVertical2",
                                                                                         (BASE_ADDRESS + 0x409), true,
                                                                                         ParameterSecurityLevel.
                                                                                             Compatability,
                                                                                         5, 100, false, true, true);

        //POSTED SPEED
        public readonly IUnitParameter PostedSpeedEnabled = new UnitParameterByte("PostedSpeedEnabled",
                                                                                  (BASE_ADDRESS + 0x40A), true,
                                                                                  ParameterSecurityLevel.Manufacturer,
                                                                                  0, 1, false, true, true);
        /// <summary>
        /// Two bytes at 0x40B-0x40C, after the 0/1 PostedSpeedEnabled byte at 0x40A. That flag is
        /// Manufacturer level, while this field and the other rate fields are Compatability level.
        /// </summary>
        public readonly IUnitParameter PostedSpeedSGNormalRate = new UnitParameterUShort("PostedSpeedSGNormalRate",
                                                                                         (BASE_ADDRESS + 0x40B), true,
                                                                                         ParameterSecurityLevel.Compatability,
                                                                                         0, ushort.MaxValue, false, true, true);
        /// <summary>
        /// Two bytes at 0x40D-0x40E with the full ushort range. The bounds express no relation to
        /// the normal rate.
        /// </summary>
        public readonly IUnitParameter PostedSpeedSGFastRate = new UnitParameterUShort("PostedSpeedSGFastRate",
                                                                                       (BASE_ADDRESS + 0x40D), true,
                                                                                       ParameterSecurityLevel.Compatability,
                                                                                       0, ushort.MaxValue, false, true, true);
        /// <summary>
        /// Two bytes at 0x40F-0x410 with the full ushort range.
        /// </summary>
        public readonly IUnitParameter PostedSpeedGMRate = new UnitParameterUShort("PostedSpeedGMRate",
                                                                                   (BASE_ADDRESS + 0x40F), true,
                                                                                   ParameterSecurityLevel.Compatability,
                                                                                   0, ushort.MaxValue, false, true, true);
        /// <summary>
        /// Byte at 0x411, so this group spans 0x40A to 0x411 inclusive. The Ps fields at 0xA0A
        /// onward are separate addresses with their own bounds. For example, PsMinimumSpeedForQuery
        /// stops at 180, while this byte allows up to 255.
        /// </summary>
        public readonly IUnitParameter PostedSpeedMinSpeedThreshold =
            new UnitParameterByte("PostedSpeedMinSpeedThreshold", (BASE_ADDRESS + 0x411), true,
                                  ParameterSecurityLevel.Compatability,
                                  0, byte.MaxValue, false, true, true);



        /// <summary>
        /// Jumps to offset 0x5DC; no field in the class starts between 0x412 and 0x5DB. It takes
        /// the full byte range.
        /// </summary>
        public readonly IUnitParameter AbnormalSpeedLimit = new UnitParameterByte("AbnormalSpeedLimit",
                                                                                  (BASE_ADDRESS + 0x5DC), true,
                                                                                  ParameterSecurityLevel.Compatability,
                                                                                  0, byte.MaxValue, false, true, true);

        //Acceleration parameter
        public readonly IUnitParameter DynamicGravityLimitStatic = new UnitParameterUShort("DynamicGravityLimitStatic",
                                                                                     (BASE_ADDRESS + 0x5DD), true,
                                                                                     ParameterSecurityLevel.Compatability,
                                                                                     1, ushort.MaxValue, false, true, true);

        //Vibration parameters
        public readonly IUnitParameter VibrationThresholdIgnition = new UnitParameterUShort("VibrationThresholdIgnition",
                                                                                            (BASE_ADDRESS + 0x5DF), true,
                                                                                            ParameterSecurityLevel.
                                                                                                Compatability,
                                                                                            0, ushort.MaxValue, false, true, true);
        /// <summary>
        /// Two bytes at 0x5E1-0x5E2, directly after VibrationThresholdIgnition at 0x5DF-0x5E0. Both
        /// take the full ushort range.
        /// </summary>
        public readonly IUnitParameter VibrationThresholdDriving = new UnitParameterUShort("VibrationThresholdDriving",
                                                                                           (BASE_ADDRESS + 0x5E1), true,
                                                                                           ParameterSecurityLevel.
                                                                                               Compatability,
                                                                                           0, ushort.MaxValue, false, true, true);
        /// <summary>
        /// Byte at 0x5E3 with the full byte range.
        /// </summary>
        public readonly IUnitParameter Sensitivity = new UnitParameterByte("Sensitivity",
                                                                           (BASE_ADDRESS + 0x5E3), true,
                                                                           ParameterSecurityLevel.Compatability,
                                                                           0, byte.MaxValue, false, true, true);
        /// <summary>
        /// Byte at 0x5E4 with the full byte range. The name argument sits on its own line for
        /// layout only.
        /// </summary>
        public readonly IUnitParameter MinSpeedForDistanceCalculation = new UnitParameterByte(
                                                                                            "MinSpeedForDistanceCalculation",
                                                                                            (BASE_ADDRESS + 0x5E4),
                                                                                            true,
                                                                                            ParameterSecurityLevel.Compatability,
                                                                                            0, byte.MaxValue, false, true, true);
        /// <summary>
        /// Two bytes at 0x5E5-0x5E6 with lower bound 1, as DynamicGravityLimitStatic at 0x5DD also
        /// has, so zero falls outside the range. Min and Max have identical bounds, so neither
        /// limits the other.
        /// </summary>
        public readonly IUnitParameter DynamicGravityLimitMin = new UnitParameterUShort("DynamicGravityLimitMin",
                                                                                           (BASE_ADDRESS + 0x5E5),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           1, ushort.MaxValue, false, true, true);
        /// <summary>
        /// Two bytes at 0x5E7-0x5E8 with bounds 1 to 65535.
        /// </summary>
        public readonly IUnitParameter DynamicGravityLimitMax = new UnitParameterUShort("DynamicGravityLimitMax",
                                                                                           (BASE_ADDRESS + 0x5E7),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           1, ushort.MaxValue, false, true, true);
        /// <summary>
        /// Byte at 0x5E9 with lower bound 1. As a byte kind, its upper bound is byte.MaxValue
        /// (255), not 65535 like the gravity limits above it.
        /// </summary>
        public readonly IUnitParameter DynamicGravitySpeedMax = new UnitParameterByte(
                                                                                     "DynamicGravitySpeedMax",
                                                                                     (BASE_ADDRESS + 0x5E9),
                                                                                     true,
                                                                                     ParameterSecurityLevel.Compatability,
                                                                                     1, byte.MaxValue, false, true, true);
        /// <summary>
        /// Signed 16-bit field at 0x5EA-0x5EB, even though its bounds are only 1 to 5. The two-byte
        /// width is what puts DistanceGpsReceptionFilter at 0x5EC, so narrowing the kind would
        /// leave a one-byte hole unless neighbours move.
        /// </summary>
        public readonly IUnitParameter NumEventsForCalibration = new UnitParameterShort(
                                                                                     "NumEventsForCalibration",
                                                                                     (BASE_ADDRESS + 0x5EA),
                                                                                     true,
                                                                                     ParameterSecurityLevel.Compatability,
                                                                                     1, 5, false, true, true);
        /// <summary>
        /// Byte at 0x5EC with bounds 0 to 100.
        /// </summary>
        public readonly IUnitParameter DistanceGpsReceptionFilter = new UnitParameterByte(  "DistanceGpsReceptionFilter",
                                                                                           (BASE_ADDRESS + 0x5EC),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           0, 100, false, true, true);
        /// <summary>
        /// Signed 16-bit field at 0x5ED-0x5EE with bounds short.MinValue to short.MaxValue, so
        /// every value of the type, negatives included, is within range.
        /// </summary>
        public readonly IUnitParameter DistanceGpsReceptionFilterMinDuration = new UnitParameterShort(
                                                                                           "DistanceGpsReceptionFilterMinDuration",
                                                                                           (BASE_ADDRESS + 0x5ED),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           short.MinValue, short.MaxValue, false, true, true);
        /// <summary>
        /// Two bytes at 0x5EF-0x5F0 with the full ushort range.
        /// </summary>
        public readonly IUnitParameter ReturnToCradleAlpha = new UnitParameterUShort("ReturnToCradleAlpha",
                                                                                           (BASE_ADDRESS + 0x5EF),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           0, ushort.MaxValue, false, true, true);
        /// <summary>
        /// Four-byte signed int at 0x5F1-0x5F4, which is why CalibrationPureEventMinimalAngle
        /// starts at 0x5F5. The bounds 0 to int.MaxValue rule out negatives.
        /// </summary>
        public readonly IUnitParameter ReturnToCradleMinTimeResetG = new UnitParameterInt(  "ReturnToCradleMinTimeResetG",
                                                                                           (BASE_ADDRESS + 0x5F1),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           0, int.MaxValue, false, true, true);
        /// <summary>
        /// Signed 16-bit field at 0x5F5-0x5F6 with bounds 0 to 360. A byte kind tops out at 255, so
        /// this range needs two bytes.
        /// </summary>
        public readonly IUnitParameter CalibrationPureEventMinimalAngle = new UnitParameterShort("CalibrationPureEventMinimalAngle",
                                                                                           (BASE_ADDRESS + 0x5F5),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           0, 360, false, true, true);
        /// <summary>
        /// Byte at 0x5F7 with the full byte range.
        /// </summary>
        public readonly IUnitParameter CalibrationPureEventMinimalForce = new UnitParameterByte("CalibrationPureEventMinimalForce",
                                                                                           (BASE_ADDRESS + 0x5F7),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           0, byte.MaxValue, false, true, true);
        /// <summary>
        /// Four-byte int at 0x5F8-0x5FB with bounds 0 to int.MaxValue. IdlingDetectionEnabled,
        /// declared further down, starts at 0x5FC right after it. So this field and the idling
        /// block form one contiguous run, even though the Traffic medic fields are declared between
        /// them.
        /// </summary>
        public readonly IUnitParameter VibrationLoggingInterval = new UnitParameterInt("VibrationLoggingInterval",
                                                                                           (BASE_ADDRESS + 0x5F8),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           0, int.MaxValue, false, true, true);

        //Traffic medic parameters
        public readonly IUnitParameter TmRailwayDetectionEnabled = new UnitParameterByte( "TmRailwayDetectionEnabled",
                                                                                           (BASE_ADDRESS + 0x9C4),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           0, 1, false, true, true);
        /// <summary>
        /// Byte at 0x9C5 with bounds 1 to 50, after the 0/1 TmRailwayDetectionEnabled byte at
        /// 0x9C4. This block's addresses sit well above those of the idling fields declared after
        /// it.
        /// </summary>
        public readonly IUnitParameter TmRailwayDetectionConsecutiveTests = new UnitParameterByte( "TmRailwayDetectionConsecutiveTests",
                                                                                           (BASE_ADDRESS + 0x9C5),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           1, 50, false, true, true);
        /// <summary>
        /// A 0/1 byte at 0x9C6. The block alternates a flag byte with a two-byte duration, giving
        /// the offsets 0x9C6, 0x9C7, 0x9C9, 0x9CA and 0x9CC.
        /// </summary>
        public readonly IUnitParameter TmStartTripForceNoOopEnabled = new UnitParameterByte("TmStartTripForceNoOopEnabled",
                                                                                           (BASE_ADDRESS + 0x9C6),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           0, 1, false, true, true);
        /// <summary>
        /// Signed 16-bit field at 0x9C7-0x9C8 with bounds 10 to 600. The upper bound exceeds 255,
        /// so a byte kind would not hold it.
        /// </summary>
        public readonly IUnitParameter TmStartTripForceNoOopDurationInSec = new UnitParameterShort("TmStartTripForceNoOopDurationInSec",
                                                                                           (BASE_ADDRESS + 0x9C7),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           10, 600, false, true, true);
        /// <summary>
        /// A 0/1 byte at 0x9C9, following the two bytes of the preceding duration.
        /// </summary>
        public readonly IUnitParameter TmStartTripForceNoWalkingEnabled = new UnitParameterByte("TmStartTripForceNoWalkingEnabled",
                                                                                           (BASE_ADDRESS + 0x9C9),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           0, 1, false, true, true);
        /// <summary>
        /// Signed 16-bit field at 0x9CA-0x9CB with bounds 10 to 600, like the other durations in
        /// this block.
        /// </summary>
        public readonly IUnitParameter TmStartTripForceNoWalkingDurationInSec = new UnitParameterShort("TmStartTripForceNoWalkingDurationInSec",
                                                                                           (BASE_ADDRESS + 0x9CA),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           10, 600, false, true, true);
        /// <summary>
        /// A 0/1 byte at 0x9CC, opening a flag, duration and percentage group that runs to 0x9CF.
        /// </summary>
        public readonly IUnitParameter TmEndTripOnOopEnabled = new UnitParameterByte("TmEndTripOnOopEnabled",
                                                                                           (BASE_ADDRESS + 0x9CC),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           0, 1, false, true, true);
        /// <summary>
        /// Signed 16-bit field at 0x9CD-0x9CE with bounds 10 to 600.
        /// </summary>
        public readonly IUnitParameter TmEndTripOnOopTestDurationInSec = new UnitParameterShort("TmEndTripOnOopTestDurationInSec",
                                                                                           (BASE_ADDRESS + 0x9CD),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           10, 600, false, true, true);
        /// <summary>
        /// Byte at 0x9CF with bounds 1 to 99, so both 0 and 100 fall outside the given range.
        /// </summary>
        public readonly IUnitParameter TmEndTripOnOopTestDurationInPercentage = new UnitParameterByte("TmEndTripOnOopTestDurationInPercentage",
                                                                                           (BASE_ADDRESS + 0x9CF),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           1, 99, false, true, true);
        /// <summary>
        /// A 0/1 byte at 0x9D0. It opens a group with the same layout as the one at 0x9CC-0x9CF:
        /// flag, two-byte duration, then a percentage byte.
        /// </summary>
        public readonly IUnitParameter TmEndTripOnWalkingEnabled = new UnitParameterByte("TmEndTripOnWalkingEnabled",
                                                                                           (BASE_ADDRESS + 0x9D0),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           0, 1, false, true, true);
        /// <summary>
        /// Signed 16-bit field at 0x9D1-0x9D2 with bounds 10 to 600.
        /// </summary>
        public readonly IUnitParameter TmEndTripOnWalkingTestDurationInSec = new UnitParameterShort("TmEndTripOnWalkingTestDurationInSec",
                                                                                           (BASE_ADDRESS + 0x9D1),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           10, 600, false, true, true);
        /// <summary>
        /// Byte at 0x9D3 with bounds 1 to 99, like its counterpart at 0x9CF.
        /// </summary>
        public readonly IUnitParameter TmEndTripOnWalkingTestDurationInPercentage = new UnitParameterByte("TmEndTripOnWalkingTestDurationInPercentage",
                                                                                           (BASE_ADDRESS + 0x9D3),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           1, 99, false, true, true);
        /// <summary>
        /// A 0/1 byte at 0x9D4, the highest offset in this block. No field in the class lies
        /// between it and 0xA0A.
        /// </summary>
        public readonly IUnitParameter TmEnableSignificantLocationChangeOptimization = new UnitParameterByte("TmEnableSignificantLocationChangeOptimization",
                                                                                           (BASE_ADDRESS + 0x9D4),
                                                                                           true,
                                                                                           ParameterSecurityLevel.Compatability,
                                                                                           0, 1, false, true, true);

        //Idling detection parameters
        public readonly IUnitParameter IdlingDetectionEnabled = new UnitParameterByte("IdlingDetectionEnabled",
                                                                                     (BASE_ADDRESS + 0x5FC), true,
                                                                                     ParameterSecurityLevel.Backend,
                                                                                     0, 1, false, true, true);
        /// <summary>
        /// Byte at 0x5FD with bounds 0 to 2. It follows IdlingDetectionEnabled at 0x5FC, which is
        /// Backend level while this field is Compatability level.
        /// </summary>
        public readonly IUnitParameter IdlingDetectionMode = new UnitParameterByte("IdlingDetectionMode",
                                                                                   (BASE_ADDRESS + 0x5FD), true,
                                                                                   ParameterSecurityLevel.Compatability,
                                                                                   0, 2, false, true, true);
        /// <summary>
        /// A 0/1 byte at 0x5FE.
        /// </summary>
        public readonly IUnitParameter AcclrSpecsForHeavyVehicle = new UnitParameterByte("AcclrSpecsForHeavyVehicle",
                                                                                         (BASE_ADDRESS + 0x5FE), true,
                                                                                         ParameterSecurityLevel.
                                                                                             Compatability,
                                                                                         0, 1, false, true, true);
        /// <summary>
        /// A 0/1 byte at 0x5FF, just before the four-byte thresholds that start at 0x600.
        /// </summary>
        public readonly IUnitParameter AcclrSpecsConfigurable = new UnitParameterByte("AcclrSpecsConfigurable",
                                                                                      (BASE_ADDRESS + 0x5FF), true,
                                                                                      ParameterSecurityLevel.
                                                                                          Compatability,
                                                                                      0, 1, false, true, true);
        /// <summary>
        /// Four-byte int at 0x600-0x603 with bounds 0 to 10000. The value would fit in two bytes,
        /// but the four-byte width is what places AcclrSpecsIdlingThreshold at 0x604.
        /// </summary>
        public readonly IUnitParameter AcclrSpecsEngineOffThreshold = new UnitParameterInt("AcclrSpecsEngineOffThreshold",
                                                                                           (BASE_ADDRESS + 0x600), true,
                                                                                           ParameterSecurityLevel.
                                                                                               Compatability,
                                                                                           0, 10000, false, true, true);
        /// <summary>
        /// Four-byte int at 0x604-0x607 with bounds 0 to 10000, the same as the engine-off
        /// threshold.
        /// </summary>
        public readonly IUnitParameter AcclrSpecsIdlingThreshold = new UnitParameterInt("AcclrSpecsIdlingThreshold",
                                                                                        (BASE_ADDRESS + 0x604), true,
                                                                                        ParameterSecurityLevel.
                                                                                            Compatability,
                                                                                        0, 10000, false, true, true);
        /// <summary>
        /// Unsigned 16-bit field at 0x608-0x609 with bounds 0 to 2. It uses two bytes, while
        /// IdlingDetectionMode, with the same 0 to 2 range, uses one.
        /// </summary>
        public readonly IUnitParameter AcclrSpecsMethodId = new UnitParameterUShort("AcclrSpecsMethodId",
                                                                                    (BASE_ADDRESS + 0x608), true,
                                                                                    ParameterSecurityLevel.
                                                                                        Compatability,
                                                                                    0, 2, false, true, true);
        
        //Audio/Verbal feedback
        public readonly IUnitParameter AudioFeedback = new UnitParameterByte("AudioFeedback",
                                                                              (BASE_ADDRESS + 0x7D0), true,
                                                                              ParameterSecurityLevel.Compatability,
                                                                              0, 1, false, true, true);
        /// <summary>
        /// A 0/1 byte at 0x7D1, after AudioFeedback at 0x7D0, which opens this block. Nothing in
        /// the class lies between 0x60A and 0x7CF.
        /// </summary>
        public readonly IUnitParameter VerbalFeedback = new UnitParameterByte("VerbalFeedback",
                                                                              (BASE_ADDRESS + 0x7D1), true,
                                                                              ParameterSecurityLevel.Compatability,
                                                                              0, 1, false, true, true);
        /// <summary>
        /// A 0/1 byte at 0x7D2 at Manufacturer level, while the two feedback flags before it are
        /// Compatability level.
        /// </summary>
        public readonly IUnitParameter BlindProfile = new UnitParameterByte("BlindProfile",
                                                                              (BASE_ADDRESS + 0x7D2), true,
                                                                              ParameterSecurityLevel.Manufacturer,
                                                                              0, 1, false, true, true);
        /// <summary>
        /// Backend-level byte at 0x7D3 with the full byte range.
        /// </summary>
        public readonly IUnitParameter EventDisplayDuration = new UnitParameterByte("EventDisplayDuration",
                                                                              (BASE_ADDRESS + 0x7D3), true,
                                                                              ParameterSecurityLevel.Backend,
                                                                              0, byte.MaxValue, false, true, true);
        /// <summary>
        /// Backend-level byte at 0x7D4 with the full byte range.
        /// </summary>
        public readonly IUnitParameter TimeTillTripInfo = new UnitParameterByte("TimeTillTripInfo",
                                                                              (BASE_ADDRESS + 0x7D4), true,
                                                                              ParameterSecurityLevel.Backend,
                                                                              0, byte.MaxValue, false, true, true);

        //Distracted driving parameters
        public readonly IUnitParameter EnableDistractedDriving = new UnitParameterByte("EnableDistractedDriving",
                                                                              (BASE_ADDRESS + 0x7D5), true,
                                                                              ParameterSecurityLevel.Manufacturer,
                                                                              0, 1, false, true, true);
        /// <summary>
        /// A Backend-level 0/1 byte at 0x7D6, between the two Manufacturer-level distracted driving
        /// flags at 0x7D5 and 0x7D7.
        /// </summary>
        public readonly IUnitParameter DistractedDrivingHideStatusBar = new UnitParameterByte("DistractedDrivingHideStatusBar",
                                                                              (BASE_ADDRESS + 0x7D6), true,
                                                                              ParameterSecurityLevel.Backend,
                                                                              0, 1, false, true, true);
        /// <summary>
        /// A Manufacturer-level 0/1 byte at 0x7D7. The extra space before the equals sign is layout
        /// only.
        /// </summary>
        public readonly IUnitParameter EnableDistractedDrivingForPersonalTrip  = new UnitParameterByte("EnableDistractedDrivingForPersonalTrip",
                                                                              (BASE_ADDRESS + 0x7D7), true,
                                                                              ParameterSecurityLevel.Manufacturer,
                                                                              0, 1, false, true, true);
        
        //Preferences
        public readonly IUnitParameter PrefVerbalNotifications = new UnitParameterByte("PrefVerbalNotifications",
                                                                              (BASE_ADDRESS + 0x7D8), false,
                                                                              ParameterSecurityLevel.Compatability,
                                                                              0, byte.MaxValue, false, true, false);
        /// <summary>
        /// Byte at 0x7D9 with the full byte range. Like UnitId and ProfileVersion, and unlike most
        /// fields here, the Pref fields pass false as both the third and the last argument. When
        /// adding a field, copy the argument pattern of an existing field with the same role.
        /// </summary>
        public readonly IUnitParameter PrefSoundNotifications = new UnitParameterByte("PrefSoundNotifications",
                                                                              (BASE_ADDRESS + 0x7D9), false,
                                                                              ParameterSecurityLevel.Compatability,
                                                                              0, byte.MaxValue, false, true, false);
        /// <summary>
        /// Byte at 0x7DA with the same false/false argument pattern and full byte range as the
        /// other two Pref fields.
        /// </summary>
        public readonly IUnitParameter PrefBackgroundPopups = new UnitParameterByte("PrefBackgroundPopups",
                                                                              (BASE_ADDRESS + 0x7DA), false,
                                                                              ParameterSecurityLevel.Compatability,
                                                                              0, byte.MaxValue, false, true, false);
        /// <summary>
        /// A Manufacturer-level 0/1 byte at 0x7DB. It sits under the Preferences heading but passes
        /// true as the third and last arguments, like the distracted driving flags, not the false
        /// pattern of the Pref fields.
        /// </summary>
        public readonly IUnitParameter DistractedDrivingAllowIncomingCalls = new UnitParameterByte("DistractedDrivingAllowIncomingCalls",
                                                                              (BASE_ADDRESS + 0x7DB), true,
                                                                              ParameterSecurityLevel.Manufacturer,
                                                                              0, 1, false, true, true);

        //Signaling ALPHA
        public readonly IUnitParameter EmergencyCallPhoneNumber = new UnitParameterString("EmergencyCallPhoneNumber", (BASE_ADDRESS + 0x7DC), 8, true,
                                                                        ParameterSecurityLevel.Compatability,
                                                                        false, true, true);
        /// <summary>
        /// String of length 140 at 0x7E4, which is 0x7DC plus the 8 bytes given to
        /// EmergencyCallPhoneNumber. It ends where 0x7E4 + 140 (0x8C) = 0x870, where the SMS
        /// message starts.
        /// </summary>
        public readonly IUnitParameter IncomingCallAutoReplyMessage = new UnitParameterString("IncomingCallAutoReplyMessage", (BASE_ADDRESS + 0x7E4), 140, true,
                                                                        ParameterSecurityLevel.Compatability,
                                                                        false, true, true);
        /// <summary>
        /// String of length 140 at 0x870, running to 0x8FB, so IdlingStartShowThreshold begins at
        /// 0x8FC. Lengthening either message string would overlap the next field unless its offset
        /// moves too.
        /// </summary>
        public readonly IUnitParameter IncomingSMSAutoReplyMessage = new UnitParameterString("IncomingSMSAutoReplyMessage", (BASE_ADDRESS + 0x870), 140, true,
                                                                        ParameterSecurityLevel.Compatability,
                                                                        false, true, true);
        /// <summary>
        /// Two bytes at 0x8FC-0x8FD with the full ushort range. Its place follows from the address,
        /// not from the idling block at 0x5FC.
        /// </summary>
        public readonly IUnitParameter IdlingStartShowThreshold = new UnitParameterUShort("IdlingStartShowThreshold",
                                                                                    (BASE_ADDRESS + 0x8FC), true,
                                                                                    ParameterSecurityLevel.
                                                                                        Compatability,
                                                                                    0, ushort.MaxValue, false, true, true);
        /// <summary>
        /// Byte at 0x8FE with bounds 0 to 2.
        /// </summary>
        public readonly IUnitParameter IncomingCallPolicy = new UnitParameterByte("IncomingCallPolicy",
                                                                              (BASE_ADDRESS + 0x8FE), true,
                                                                              ParameterSecurityLevel.Compatability,
                                                                              0, 2, false, true, true);

        /// <summary>
        /// A Manufacturer-level 0/1 byte at 0xA0A. It opens a block packed without gaps up to the
        /// end of PsPortNumber at 0xA2E.
        /// </summary>
        public readonly IUnitParameter PsEnablePostedSpeed = new UnitParameterByte("PsEnablePostedSpeed",
                                                                                   (BASE_ADDRESS + 0xA0A), true,
                                                                                   ParameterSecurityLevel.Manufacturer,
                                                                                   0, 1, false, true, true);
        /// <summary>
        /// Byte at 0xA0B with bounds 0 to 180.
        /// </summary>
        public readonly IUnitParameter PsMinimumSpeedForQuery = new UnitParameterByte("PsMinimumSpeedForQuery",
                                                                                      (BASE_ADDRESS + 0xA0B),
                                                                                      true,
                                                                                      ParameterSecurityLevel.Compatability,
                                                                                      0, 180, false, true, true);
        /// <summary>
        /// Two bytes at 0xA0C-0xA0D with bounds 30 to 65534. Both 0 to 29 and 65535
        /// (ushort.MaxValue) fall outside the given range.
        /// </summary>
        public readonly IUnitParameter PsMessageRepetitionFrequency =
            new UnitParameterUShort("PsMessageRepetitionFrequency", (BASE_ADDRESS + 0xA0C), true,
                                    ParameterSecurityLevel.Compatability,
                                    30, 65534, false, true, true);
        /// <summary>
        /// Two bytes at 0xA0E-0xA0F with bounds 15 to 600.
        /// </summary>
        public readonly IUnitParameter PsQueryFrequency = new UnitParameterUShort("PsQueryFrequency",
                                                                                   (BASE_ADDRESS + 0xA0E), true,
                                                                                   ParameterSecurityLevel.Compatability,
                                                                                   15, 600, false, true, true);
        /// <summary>
        /// Byte at 0xA10 with bounds 1 to 180. It shares PsMinimumSpeedForQuery's upper bound but
        /// excludes zero.
        /// </summary>
        public readonly IUnitParameter PsDecelerationDeltaForQuery = new UnitParameterByte("PsDecelerationDeltaForQuery",
                                                                                           (BASE_ADDRESS + 0xA10),
                                                                                           true,
                                                                                           ParameterSecurityLevel.
                                                                                               Compatability,
                                                                                           1, 180, false, true, true);
        /// <summary>
        /// Two bytes at 0xA11-0xA12 with bounds 0 to 65534.
        /// </summary>
        public readonly IUnitParameter PsEventRegistrationGracePeriod =
            new UnitParameterUShort("PsEventRegistrationGracePeriod", (BASE_ADDRESS + 0xA11), true,
                                    ParameterSecurityLevel.Compatability,
                                    0, 65534, false, true, true);
        /// <summary>
        /// Two bytes at 0xA13-0xA14 with bounds 30 to 65534. It shares the upper bound of the grace
        /// period above but has a lower bound of 30 instead of 0.
        /// </summary>
        public readonly IUnitParameter FsEventRegistrationGracePeriod =
                new UnitParameterUShort("FsEventRegistrationGracePeriod", (BASE_ADDRESS + 0xA13), true,
                                        ParameterSecurityLevel.Compatability,
                                        30, 65534, false, true, true);
        


        /// <summary>
        /// Byte at 0xA15 with bounds 0 to 100. The blank lines above mark no address gap, since
        /// 0xA13 + 2 = 0xA15.
        /// </summary>
        public readonly IUnitParameter PsFlashingRedTimer = new UnitParameterByte("PsFlashingRedTimer",
                                                                                   (BASE_ADDRESS + 0xA15), true,
                                                                                   ParameterSecurityLevel.Compatability,
                                                                                   0, 100, false, true, true);
        /// <summary>
        /// Two bytes at 0xA16-0xA17 with bounds 0 to 300. The upper bound exceeds 255, so the
        /// two-byte kind is needed.
        /// </summary>
        public readonly IUnitParameter PsQueryTimeout = new UnitParameterUShort("PsQueryTimeout", (BASE_ADDRESS + 0xA16),
                                                                                 true,
                                                                                 ParameterSecurityLevel.Compatability,
                                                                                 0, 300, false, true, true);
        /// <summary>
        /// Byte at 0xA18 with the full byte range.
        /// </summary>
        public readonly IUnitParameter PsHighwaySpeedThreshold = new UnitParameterByte("PsHighwaySpeedThreshold",
                                                                                       (BASE_ADDRESS + 0xA18), true,
                                                                                       ParameterSecurityLevel.
                                                                                           Compatability,
                                                                                       0, byte.MaxValue, false, true, true);

        /// <summary>
        /// String of length 20 at 0xA19, running to 0xA2C, so PsPortNumber starts at 0xA19 + 0x14 =
        /// 0xA2D. HostIP, by contrast, gets a length of 100.
        /// </summary>
        public readonly IUnitParameter PsIpAddress = new UnitParameterString("PsIpAddress", (BASE_ADDRESS + 0xA19), 20,
                                                                              true, ParameterSecurityLevel.Compatability,
                                                                              false, true, true);

        /// <summary>
        /// Two bytes at 0xA2D-0xA2E with a lower bound of 0, whereas HostPort's lower bound is
        /// 1000. No field is declared between 0xA2F and 0xA3B.
        /// </summary>
        public readonly IUnitParameter PsPortNumber = new UnitParameterUShort("PsPortNumber", (BASE_ADDRESS + 0xA2D),
                                                                               true, ParameterSecurityLevel.Compatability,
                                                                               0, ushort.MaxValue, false, true, true);

        /// <summary>
        /// Signed 16-bit field at 0xA3C-0xA3D with bounds -200 to -10. Both bounds are negative, so
        /// zero and every positive value fall outside the range, which needs a signed kind.
        /// </summary>
        public readonly IUnitParameter BeaconStartTripSignalStrength =
            new UnitParameterShort("BeaconStartTripSignalStrength",
                                    (BASE_ADDRESS + 0xA3C), true,
                                    ParameterSecurityLevel.Compatability,
                                    -200, -10, false, true, true);
        /// <summary>
        /// Signed 16-bit field at 0xA3E-0xA3F with the same bounds. It ends right before the 0xA40
        /// byte that opens the block documented further down.
        /// </summary>
        public readonly IUnitParameter BeaconEndTripSignalStrength =
            new UnitParameterShort("BeaconEndTripSignalStrength",
                                    (BASE_ADDRESS + 0xA3E), true,
                                    ParameterSecurityLevel.Compatability,
                                    -200, -10, false, true, true);

        /// <summary>
        /// Four-byte uint at 0xA50-0xA53 with bounds covering the whole uint range. It is declared
        /// before the 0xA40-0xA46 block but located after it, and the space from 0xA47 to 0xA4F
        /// holds no field.
        /// </summary>
        public readonly IUnitParameter featuresDebugVerbusControl1 = new UnitParameterUInt("featuresDebugVerbusControl1",
                                                                                             (BASE_ADDRESS + 0xA50),
                                                                                             true,
                                                                                             ParameterSecurityLevel.
                                                                                                 Compatability,
                                                                                             0u, uint.MaxValue, false, true, true);
        /// <summary>
        /// Four-byte uint at 0xA54-0xA57, the highest offset in the class (absolute start
        /// 0x50010000 + 0xA54 = 0x50010A54), with the full uint range.
        /// </summary>
        public readonly IUnitParameter featuresDebugVerbusControl2 = new UnitParameterUInt("featuresDebugVerbusControl2",
                                                                                             (BASE_ADDRESS + 0xA54),
                                                                                             true,
                                                                                             ParameterSecurityLevel.
                                                                                                 Compatability,
                                                                                             0u, uint.MaxValue, false, true, true);

        /// <summary>
        /// 7.0.1.2 motorcycle block (no table gives its addresses; picked in the free 0xA40-0xA4F
        /// gap inside 7.0.1.2's read window, see README): a 0/1 byte at 0xA40.
        /// </summary>
        public readonly IUnitParameter isMotorcycle = new UnitParameterByte("isMotorcycle",
                                                                            (BASE_ADDRESS + 0xA40), true,
                                                                            ParameterSecurityLevel.Compatability,
                                                                            0, 1, false, true, true);
        /// <summary>
        /// A uint at 0xA41-0xA44 that accepts every value.
        /// </summary>
        public readonly IUnitParameter coreParamsID = new UnitParameterUInt("coreParamsID",
                                                                            (BASE_ADDRESS + 0xA41), true,
                                                                            ParameterSecurityLevel.Compatability,
                                                                            0u, uint.MaxValue, false, true, true);
        /// <summary>
        /// A 0/1 byte at 0xA45.
        /// </summary>
        public readonly IUnitParameter useSensorsProcessorGravity = new UnitParameterByte("useSensorsProcessorGravity",
                                                                                          (BASE_ADDRESS + 0xA45), true,
                                                                                          ParameterSecurityLevel.Compatability,
                                                                                          0, 1, false, true, true);
        /// <summary>
        /// A 0/1 byte at 0xA46, the last of the block.
        /// </summary>
        public readonly IUnitParameter gravityCorrectorV2Enabled = new UnitParameterByte("gravityCorrectorV2Enabled",
                                                                                         (BASE_ADDRESS + 0xA46), true,
                                                                                         ParameterSecurityLevel.Compatability,
                                                                                         0, 1, false, true, true);

        #region Singleton Implementation

        /// <summary>
        /// The one instance. As a static readonly field it is created during static initialization
        /// of the class, which runs every instance field initializer above once. Afterwards the
        /// reference cannot be replaced, and all callers share the same descriptor objects.
        /// </summary>
        public static readonly UnitParameterFactory Factory = new UnitParameterFactory();

        /// <summary>
        /// Private, so code outside the class cannot build a second set of descriptors. The body is
        /// empty because all the work happens in the field initializers, which C# runs before the
        /// constructor body.
        /// </summary>
        private UnitParameterFactory()
        {
            
        }

        #endregion


    }
}
