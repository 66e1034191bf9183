/*
 * Builds the firmware 7007 set on top of 7006. It adds ten Vsp parameters for lane change,
 * acceleration and braking to the event group. It also adds two calibration parameters and
 * VibrationLoggingInterval to the kinematics group, and both group ends move to the last parameter
 * added.
 */
using v7006Parameters = SOLRINEX.Framework.Protocol.Unit.v6.v7006.UnitParameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7007
{
    public class UnitParameters : v7006Parameters
    {
        #region CTors
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 7007;

            #region Event
            AddParameter(UnitParameterFactory.Factory.VspLaneChangeMaxThreshold);
            AddParameter(UnitParameterFactory.Factory.VspLaneChangeMinThreshold);
            AddParameter(UnitParameterFactory.Factory.VspLaneChangeMidThresholdSpeed);
            AddParameter(UnitParameterFactory.Factory.VspLaneChangeThresholdChangeFactor);
            AddParameter(UnitParameterFactory.Factory.VspLaneChangeSecondHalfThreshold);
            AddParameter(UnitParameterFactory.Factory.VspAccelerationMinDuration);
            AddParameter(UnitParameterFactory.Factory.VspAccelerationMinGpsSpeedChange);
            AddParameter(UnitParameterFactory.Factory.VspAccelerationMinEndSpeed);
            AddParameter(UnitParameterFactory.Factory.VspBrakingMinGpsSpeedChange);
            AddParameter(UnitParameterFactory.Factory.VspBrakingMinDurationForGpsFilter);
            // The event end, last set in 6000 from TimeToOpenSpeedEvent, now follows
            // VspBrakingMinDurationForGpsFilter. 7009 retires all ten of these Vsp parameters.
            EventEndAddress = UnitParameterFactory.Factory.VspBrakingMinDurationForGpsFilter.StartAddress + UnitParameterFactory.Factory.VspBrakingMinDurationForGpsFilter.MaxByteCount - 1;
            #endregion Event

            #region Kinematics
            AddParameter(UnitParameterFactory.Factory.CalibrationPureEventMinimalAngle);
            AddParameter(UnitParameterFactory.Factory.CalibrationPureEventMinimalForce);
            AddParameter(UnitParameterFactory.Factory.VibrationLoggingInterval);
            // This overrides the kinematics end that 7006 took from ReturnToCradleMinTimeResetG.
            KinematicsEndAddress = UnitParameterFactory.Factory.VibrationLoggingInterval.StartAddress + UnitParameterFactory.Factory.VibrationLoggingInterval.MaxByteCount - 1;
            #endregion Kinematics
        }
        #endregion CTors
    }
}
