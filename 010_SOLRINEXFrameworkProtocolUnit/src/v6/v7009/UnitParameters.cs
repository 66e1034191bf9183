/*
 * Builds the firmware 7009 set on top of 7008. It mostly retires parameters: every event parameter
 * added in 7007 and 7008, the two 6000 vibration thresholds and the two 7007 calibration
 * parameters go to AddObsoleteParameter. It adds five posted-speed and three idling parameters,
 * and their end addresses move the event, kinematics and UI bounds, even though the code sits
 * under regions named Unassigned.
 */
using v7008Parameters = SOLRINEX.Framework.Protocol.Unit.v6.v7008.UnitParameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7009
{
    public class UnitParameters : v7008Parameters
    {
        #region CTors
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 7009;

            #region Event
            // This covers all ten Vsp parameters from 7007 and, further down, the three ED
            // thresholds from 7008.
            AddObsoleteParameter(UnitParameterFactory.Factory.VspLaneChangeMaxThreshold);
            AddObsoleteParameter(UnitParameterFactory.Factory.VspLaneChangeMinThreshold);
            AddObsoleteParameter(UnitParameterFactory.Factory.VspLaneChangeMidThresholdSpeed);
            AddObsoleteParameter(UnitParameterFactory.Factory.VspLaneChangeThresholdChangeFactor);
            AddObsoleteParameter(UnitParameterFactory.Factory.VspLaneChangeSecondHalfThreshold);
            AddObsoleteParameter(UnitParameterFactory.Factory.VspAccelerationMinDuration);
            AddObsoleteParameter(UnitParameterFactory.Factory.VspAccelerationMinGpsSpeedChange);
            AddObsoleteParameter(UnitParameterFactory.Factory.VspAccelerationMinEndSpeed);
            AddObsoleteParameter(UnitParameterFactory.Factory.VspBrakingMinGpsSpeedChange);
            AddObsoleteParameter(UnitParameterFactory.Factory.VspBrakingMinDurationForGpsFilter);
            AddObsoleteParameter(UnitParameterFactory.Factory.EDThresholdLevelVertical0);
            AddObsoleteParameter(UnitParameterFactory.Factory.EDThresholdLevelVertical1);
            AddObsoleteParameter(UnitParameterFactory.Factory.EDThresholdLevelVertical2);
            #endregion Event

            #region Kinematics
            // The vibration thresholds date from 6000 and the calibration pair from 7007.
            // VibrationLoggingInterval, added with that pair in 7007, stays active.
            AddObsoleteParameter(UnitParameterFactory.Factory.VibrationThresholdIgnition);
            AddObsoleteParameter(UnitParameterFactory.Factory.VibrationThresholdDriving);
            AddObsoleteParameter(UnitParameterFactory.Factory.CalibrationPureEventMinimalAngle);
            AddObsoleteParameter(UnitParameterFactory.Factory.CalibrationPureEventMinimalForce);
            #endregion Kinematics

            #region Unassigned
            AddParameter(UnitParameterFactory.Factory.PostedSpeedEnabled);
            AddParameter(UnitParameterFactory.Factory.PostedSpeedSGNormalRate);
            AddParameter(UnitParameterFactory.Factory.PostedSpeedSGFastRate);
            AddParameter(UnitParameterFactory.Factory.PostedSpeedGMRate);
            AddParameter(UnitParameterFactory.Factory.PostedSpeedMinSpeedThreshold);
            // Despite the Unassigned region, this moves the event group's end past the
            // posted-speed parameters. It replaces the end that 7008 took from
            // EDThresholdLevelVertical2, which is retired above.
            EventEndAddress = UnitParameterFactory.Factory.PostedSpeedMinSpeedThreshold.StartAddress + UnitParameterFactory.Factory.PostedSpeedMinSpeedThreshold.MaxByteCount - 1;
            #endregion Unassigned

            #region Unassigned
            AddParameter(UnitParameterFactory.Factory.IdlingDetectionEnabled);
            AddParameter(UnitParameterFactory.Factory.IdlingDetectionMode);
            // The idling parameters are split across groups: the kinematics end follows
            // IdlingDetectionMode, which replaces the 7007 end from VibrationLoggingInterval.
            KinematicsEndAddress = UnitParameterFactory.Factory.IdlingDetectionMode.StartAddress + UnitParameterFactory.Factory.IdlingDetectionMode.MaxByteCount - 1;

            AddParameter(UnitParameterFactory.Factory.IdlingStartShowThreshold);
            // IdlingStartShowThreshold sets the UI end instead, replacing the one 7005 took from
            // IncomingSMSAutoReplyMessage.
            UIEndAddress = UnitParameterFactory.Factory.IdlingStartShowThreshold.StartAddress + UnitParameterFactory.Factory.IdlingStartShowThreshold.MaxByteCount - 1;
            #endregion Unassigned
        }
        #endregion CTors
    }
}
