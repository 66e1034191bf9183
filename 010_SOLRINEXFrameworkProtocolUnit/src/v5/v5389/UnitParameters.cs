/*
 * Firmware 5389 set: the largest single extension here, adding twenty-three parameters after the
 * v5387 ones. They fall into three groups. The ignition group holds on and off voltage statistics,
 * learning timing and smoothing, and a digital ignition switch. The speed group holds distance,
 * filter and regression parameters.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5389 {
    public class UnitParameters : v5.v5387.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5389;
            // Off-state voltage statistics come as expected value, expected square and standard
            // deviation; the on-state lines below repeat the same triple.
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOffExpectedVoltage);
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOffExpectedSquareVoltage);
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOffStandardDeviationVoltage);
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOnExpectedVoltage);
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOnExpectedSquareVoltage);
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOnStandardDeviationVoltage);
            AddParameter(UnitParameterFactory.Factory.TimeInSleepBeforeLearningIgnitionOff);
            AddParameter(UnitParameterFactory.Factory.VoltageSamplesToLearnIgnitionOffInSleep);
            AddParameter(UnitParameterFactory.Factory.IgnitionSuspectOffBeforeOff);
            AddParameter(UnitParameterFactory.Factory.IgnitionSuspectOnBeforeOn);
            AddParameter(UnitParameterFactory.Factory.IgnitionMinSpeedToLearnIgnitionOnVoltage);
            AddParameter(UnitParameterFactory.Factory.IgnitionMaxSpeedToDeclareOff);
            // There are four exponential smoothing factors, for on and for off, each in a plain
            // and a between-trips variant.
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOnExponentialSmoothing);
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOnBetweenTripsExponentialSmoothing);
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOffExponentialSmoothing);
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOffBetweenTripsExponentialSmoothing);
            AddParameter(UnitParameterFactory.Factory.IgnitionDigitalIgnitionEnabled);
            // The remaining parameters concern speed: a minimum for distance calculation, a GPS
            // speed filter time limit, and speed/acceleration regression weights and limits.
            AddParameter(UnitParameterFactory.Factory.MinSpeedForDistanceCalculation);
            AddParameter(UnitParameterFactory.Factory.GpsSpeedFilterTimeLimit);
            AddParameter(UnitParameterFactory.Factory.SpeedAccLinearRegressionWeightFactor);
            AddParameter(UnitParameterFactory.Factory.SpeedAccMinSpeed);
            AddParameter(UnitParameterFactory.Factory.MaxSpeedDifference);
            AddParameter(UnitParameterFactory.Factory.SpeedAccLinearRegressionWeight);
        }
    }
}
