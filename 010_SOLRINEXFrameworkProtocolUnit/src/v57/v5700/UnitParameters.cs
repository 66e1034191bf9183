/*
 * Describes the parameter table of a unit in the 5700 to 5999 firmware range and turns raw
 * parameter bytes into typed .NET values. The internal constructor hands the read address range to
 * the base class, sets the firmware bounds and registers parameters from the shared factory in a
 * fixed sequence. GetParamFormatedValueByOffsetAndData decodes one parameter's bytes according to
 * its ParamType and wraps any decoding failure in a protocol exception. GetParametersForMessage
 * takes calibration and matrix values out of two unit-to-host message types and passes other
 * messages to the base class. The remaining overrides hand the base class specific registered
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Messages;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Param;
using UnitParameterArrayOfUShort = SOLRINEX.Framework.Protocol.Unit.v5.Message.Param.UnitParameterArrayOfUShort;
using SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v57.v5700
{
    /// <summary>
    /// The UnitParameters class holds the parameters of the Unit
    /// </summary>
    public class UnitParameters :
        BaseUnitParameters
    {
        /// <summary>
        /// Constructor for the UnitParameters
        /// </summary>
        /// <param name="iReadAddrStart">The start address for reading</param>
        /// <param name="iReadAddrEnd">The end address for reading</param>
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart,iReadAddrEnd)
        {
            // Upper firmware bound, set on the base class. Together with the 5700 on the next
            // line, this instance covers firmware 5700 to 5999.
            MaxFirmwareVersion = 5999;
            CurrentFirmwareVersion = 5700;
            // Adding a parameter must occur in the same order as in the HD code
            AddParameter(UnitParameterFactory.Factory.FirstPowerUp);
            // These X, Y and Z calibration biases are the same factory instances that
            // GetParametersForMessage uses as keys for a calibration acknowledgement's XBias,
            // YBias and ZBias.
            AddParameter(UnitParameterFactory.Factory.CalibX);
            AddParameter(UnitParameterFactory.Factory.CalibY);
            AddParameter(UnitParameterFactory.Factory.CalibZ);
            // This factory instance is what GetUnitIdParameter returns. If this entry is replaced,
            // that override has to change with it.
            AddParameter(UnitParameterFactory.Factory.UnitId);
            AddParameter(UnitParameterFactory.Factory.SessionTimeout);
            AddParameter(UnitParameterFactory.Factory.DallasBuzzerTimer);
            // GetSoftwareVersionParameter returns this entry. If the entry is swapped here but the
            // override is not, the override would point at a parameter this table does not
            // register.
            AddParameter(UnitParameterFactory.Factory.SoftwareVersion);
            AddParameter(UnitParameterFactory.Factory.Sensitivity);
            AddParameter(UnitParameterFactory.Factory.SpeedAlert);
            AddParameter(UnitParameterFactory.Factory.SpeedBuzzer);
            AddParameter(UnitParameterFactory.Factory.GPSTrackingInterval);
            // HostPort and HostIP are what GetPortParameter and GetHostnameParameter return. The
            // hostname override uses HostIP, so a host name is read from that entry.
            AddParameter(UnitParameterFactory.Factory.HostPort);
            AddParameter(UnitParameterFactory.Factory.HostIP);
            AddParameter(UnitParameterFactory.Factory.APN);
            AddParameter(UnitParameterFactory.Factory.UserName);
            AddParameter(UnitParameterFactory.Factory.Password);
            // These are the nine SVD matrix entries, A11 through A33 in row order.
            // GetParametersForMessage fills them from a matrix points message when its Alert is 0.
            AddParameter(UnitParameterFactory.Factory.SvdMatrixA11);
            AddParameter(UnitParameterFactory.Factory.SvdMatrixA12);
            AddParameter(UnitParameterFactory.Factory.SvdMatrixA13);
            AddParameter(UnitParameterFactory.Factory.SvdMatrixA21);
            AddParameter(UnitParameterFactory.Factory.SvdMatrixA22);
            AddParameter(UnitParameterFactory.Factory.SvdMatrixA23);
            AddParameter(UnitParameterFactory.Factory.SvdMatrixA31);
            AddParameter(UnitParameterFactory.Factory.SvdMatrixA32);
            AddParameter(UnitParameterFactory.Factory.SvdMatrixA33);
            AddParameter(UnitParameterFactory.Factory.SessionNumber);
            AddParameter(UnitParameterFactory.Factory.TreeCS);
            AddParameter(UnitParameterFactory.Factory.FilterAvgInterval);
            AddParameter(UnitParameterFactory.Factory.AggregatesOdometer);
            AddParameter(UnitParameterFactory.Factory.WorkingMode);
            AddParameter(UnitParameterFactory.Factory.ModemId);
            AddParameter(UnitParameterFactory.Factory.SimId);
            AddParameter(UnitParameterFactory.Factory.MnvBlinkingDuration);
            AddParameter(UnitParameterFactory.Factory.InstallationTimeout);
            AddParameter(UnitParameterFactory.Factory.AbnormalSpeedLimit);
            AddParameter(UnitParameterFactory.Factory.SpeedGap);
            AddParameter(UnitParameterFactory.Factory.YellowScore);
            AddParameter(UnitParameterFactory.Factory.RedScore);
            AddParameter(UnitParameterFactory.Factory.ScoreReduceTime);
            AddParameter(UnitParameterFactory.Factory.ScoreReduceValue);
            AddParameter(UnitParameterFactory.Factory.CalibProcessOnOff);
            AddParameter(UnitParameterFactory.Factory.CalibDataOnOff);
            AddParameter(UnitParameterFactory.Factory.MatrixDataOnOff);
            AddParameter(UnitParameterFactory.Factory.NoComResetTimer);
            AddParameter(UnitParameterFactory.Factory.GreenEventsEnable);
            AddParameter(UnitParameterFactory.Factory.SessionCurrentScore);
            AddParameter(UnitParameterFactory.Factory.SessionCurrentState);
            AddParameter(UnitParameterFactory.Factory.BufferFullFlag);
            AddParameter(UnitParameterFactory.Factory.LastGPSString);
            AddParameter(UnitParameterFactory.Factory.CalibSecondCalc);
            AddParameter(UnitParameterFactory.Factory.CalibChangeFlag);
            AddParameter(UnitParameterFactory.Factory.CalibDataIndex);
            AddParameter(UnitParameterFactory.Factory.CalibMnvFlag);
            AddParameter(UnitParameterFactory.Factory.CalibState);
            AddParameter(UnitParameterFactory.Factory.MatrixAngle);
            AddParameter(UnitParameterFactory.Factory.AccSings);
            AddParameter(UnitParameterFactory.Factory.ProfileLength);
            AddParameter(UnitParameterFactory.Factory.BufferWriteAddress);
            AddParameter(UnitParameterFactory.Factory.BufferReadAddress);
            AddParameter(UnitParameterFactory.Factory.BufferPacketCount);
            AddParameter(UnitParameterFactory.Factory.BufferMsgNumber);
            AddParameter(UnitParameterFactory.Factory.IdKeyTripSeperatotTimeCenter);
            AddParameter(UnitParameterFactory.Factory.IdKeyAutoAsscTimeCenter);
            AddParameter(UnitParameterFactory.Factory.IdKeyAutoAsscCenterSnapshot);
            AddParameter(UnitParameterFactory.Factory.PdIgnitionOnField);
            AddParameter(UnitParameterFactory.Factory.PdIgnitionChangeField);
            AddParameter(UnitParameterFactory.Factory.PdEndReason);
            AddParameter(UnitParameterFactory.Factory.CfgPrevSessionSSN);
            AddParameter(UnitParameterFactory.Factory.CfgPrevSessionSens00);
            AddParameter(UnitParameterFactory.Factory.CfgPrevSessionSens01);
            AddParameter(UnitParameterFactory.Factory.CfgPrevSessionSens02);
            AddParameter(UnitParameterFactory.Factory.CfgPrevSessionSens03);
            AddParameter(UnitParameterFactory.Factory.OsMaxConcurrentTasks);
            AddParameter(UnitParameterFactory.Factory.DlsAlertEnable);
            AddParameter(UnitParameterFactory.Factory.ResetCause);
            AddParameter(UnitParameterFactory.Factory.CfgSessionMnvSN);
            // These Good variants are separate parameters from HostPort, HostIP, APN, UserName and
            // Password above. The getter overrides point only at the plain HostPort and HostIP.
            AddParameter(UnitParameterFactory.Factory.HostPortGood);
            AddParameter(UnitParameterFactory.Factory.HostIPGood);
            AddParameter(UnitParameterFactory.Factory.HostAPNGood);
            AddParameter(UnitParameterFactory.Factory.HostUserGood);
            AddParameter(UnitParameterFactory.Factory.HostUserPWGood);
            AddParameter(UnitParameterFactory.Factory.CommunicationChecksum);
            AddParameter(UnitParameterFactory.Factory.GpsTamperingCmdSent);
            AddParameter(UnitParameterFactory.Factory.AccelerometerTampered);
            AddParameter(UnitParameterFactory.Factory.BytesInsertedToBuffer);
            AddParameter(UnitParameterFactory.Factory.MsgsWithWrongUnitId);
            AddParameter(UnitParameterFactory.Factory.LastUnitTime);
            AddParameter(UnitParameterFactory.Factory.AccResetWitoutComm);
            AddParameter(UnitParameterFactory.Factory.WatchdogResetCause);
            AddParameter(UnitParameterFactory.Factory.AccStatisticXPos);
            AddParameter(UnitParameterFactory.Factory.AccStatisticXNeg);
            AddParameter(UnitParameterFactory.Factory.AccStatisticYPos);
            AddParameter(UnitParameterFactory.Factory.AccStatisticYNeg);
            AddParameter(UnitParameterFactory.Factory.AccStatisticXPosRate);
            AddParameter(UnitParameterFactory.Factory.AccStatisticXNegRate);
            AddParameter(UnitParameterFactory.Factory.AccStatisticYPosRate);
            AddParameter(UnitParameterFactory.Factory.AccStatisticYNegRate);
            AddParameter(UnitParameterFactory.Factory.AccStatisticSampleRate);
            AddParameter(UnitParameterFactory.Factory.MtnStatisticSampleCounter);
            AddParameter(UnitParameterFactory.Factory.MtnStatisticDxSquareSum);
            AddParameter(UnitParameterFactory.Factory.MtnStatisticDxSum);
            AddParameter(UnitParameterFactory.Factory.MtnStatisticDySquareSum);
            AddParameter(UnitParameterFactory.Factory.MtnStatisticDySum);
            AddParameter(UnitParameterFactory.Factory.MtnStatisticDxMultiSum);
            AddParameter(UnitParameterFactory.Factory.TripDistance);
            AddParameter(UnitParameterFactory.Factory.SpeakerGainLevel);
            AddParameter(UnitParameterFactory.Factory.AccXDeltaBetweenSamples);
            AddParameter(UnitParameterFactory.Factory.AccXSlopeBiasRange);
            AddParameter(UnitParameterFactory.Factory.AccXDeltaFromMedian);
            AddParameter(UnitParameterFactory.Factory.AccXCountBetweenTwoSamples);
            AddParameter(UnitParameterFactory.Factory.GpsMultFactor);
            AddParameter(UnitParameterFactory.Factory.DriverIdInBp);
            AddParameter(UnitParameterFactory.Factory.IgnitionMode);
            AddParameter(UnitParameterFactory.Factory.MaxTimeBetweenEvToGps);
            AddParameter(UnitParameterFactory.Factory.AccXSmoothExpMult);
            AddParameter(UnitParameterFactory.Factory.IgnitionOnDeltaV);
            AddParameter(UnitParameterFactory.Factory.IgnitionOffDeltaV);
            AddParameter(UnitParameterFactory.Factory.IgnitionOnDeltaT);
            AddParameter(UnitParameterFactory.Factory.IgnitionOffDeltaT);
            AddParameter(UnitParameterFactory.Factory.IgnitionOnCheckpointAmount);
            AddParameter(UnitParameterFactory.Factory.IgnitionOffCheckpointAmount);
            AddParameter(UnitParameterFactory.Factory.PdTime2SleepWhileIgnitionOn);
            AddParameter(UnitParameterFactory.Factory.HwVersionNumber);
            // GetProfileVersionParameter returns this entry, so keep that override in step if this
            // entry changes.
            AddParameter(UnitParameterFactory.Factory.ProfileVersion);
            AddParameter(UnitParameterFactory.Factory.DurationBetweenTrips);
            AddParameter(UnitParameterFactory.Factory.TripSeperatorStartTime);
            AddParameter(UnitParameterFactory.Factory.AccYSlopeBiasEnabled);
            AddParameter(UnitParameterFactory.Factory.AccYDeltaBetweenSamples);
            AddParameter(UnitParameterFactory.Factory.AccYSlopeBiasRange);
            AddParameter(UnitParameterFactory.Factory.AccYDeltaFromMedian);
            AddParameter(UnitParameterFactory.Factory.AccYCountBetweenTwoSamples);
            AddParameter(UnitParameterFactory.Factory.AccYSmoothExpMult);
            AddParameter(UnitParameterFactory.Factory.AccXSlopeBiasEnabled);
            AddParameter(UnitParameterFactory.Factory.GraphMode);
            AddParameter(UnitParameterFactory.Factory.IgnitionDongleCompensationState);
            AddParameter(UnitParameterFactory.Factory.IgnitionDongleDeviationValue);
            AddParameter(UnitParameterFactory.Factory.IgnitionFloorValue);
            AddParameter(UnitParameterFactory.Factory.DebugFlag);
            AddParameter(UnitParameterFactory.Factory.CalibrationDiagnosticsEnabled);
            AddParameter(UnitParameterFactory.Factory.GraphModeTimer);
            AddParameter(UnitParameterFactory.Factory.GpsNoSatellitesWatchdogExtraTime);
            AddParameter(UnitParameterFactory.Factory.WakeFromYAcceleration);
            AddParameter(UnitParameterFactory.Factory.UseBinaryGps);
            AddParameter(UnitParameterFactory.Factory.IgnitionCeiling);
            AddParameter(UnitParameterFactory.Factory.WakeFromXAcceleration);
            AddParameter(UnitParameterFactory.Factory.PowerDownReportThreshold);
            AddParameter(UnitParameterFactory.Factory.NumberOfFilteredSamplesBeforeReset);
            AddParameter(UnitParameterFactory.Factory.PeriodicWakeupTime);
            AddParameter(UnitParameterFactory.Factory.TimeInParkingMode);
            AddParameter(UnitParameterFactory.Factory.GpsFilterTimeLimit);
            AddParameter(UnitParameterFactory.Factory.DebugFeature);
            AddParameter(UnitParameterFactory.Factory.ParkingModeGpsFlag);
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
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOnExponentialSmoothing);
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOnBetweenTripsExponentialSmoothing);
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOffExponentialSmoothing);
            AddParameter(UnitParameterFactory.Factory.IgnitionLearningOffBetweenTripsExponentialSmoothing);
            AddParameter(UnitParameterFactory.Factory.IgnitionDigitalIgnitionEnabled);
            AddParameter(UnitParameterFactory.Factory.MinSpeedForDistanceCalculation);
            AddParameter(UnitParameterFactory.Factory.GpsSpeedFilterTimeLimit);
            AddParameter(UnitParameterFactory.Factory.SpeedAccLinearRegressionWeightFactor);
            AddParameter(UnitParameterFactory.Factory.SpeedAccMinSpeed);
            AddParameter(UnitParameterFactory.Factory.MaxSpeedDifference);
            AddParameter(UnitParameterFactory.Factory.SpeedAccLinearRegressionWeight);
            AddParameter(UnitParameterFactory.Factory.AutoCalibrationEnabled);
            AddParameter(UnitParameterFactory.Factory.SuspectOnOffUpperValStandardDeviation);
            AddParameter(UnitParameterFactory.Factory.SuspectOnOnLowerValStandardDeviation);
            AddParameter(UnitParameterFactory.Factory.SuspectOffUpperValStandardDeviation);
            AddParameter(UnitParameterFactory.Factory.SuspectOffTimestampStandardDeviation);
            AddParameter(UnitParameterFactory.Factory.MinRequiredSamplesToLearnVoltageOn);
            AddParameter(UnitParameterFactory.Factory.EcoSpeedMin);
            AddParameter(UnitParameterFactory.Factory.EcoSpeedMax);
            AddParameter(UnitParameterFactory.Factory.CalibrationOnDemandScheduling);
            AddParameter(UnitParameterFactory.Factory.StartSessionConditions);
            AddParameter(UnitParameterFactory.Factory.WakeupFromIgnitionOff);
            AddParameter(UnitParameterFactory.Factory.TimeFromSessionStartToEventDetection);
            AddParameter(UnitParameterFactory.Factory.RfidTimeWindowSize);
            AddParameter(UnitParameterFactory.Factory.RfidMinReadRate);
            AddParameter(UnitParameterFactory.Factory.DriverIdMethod);
            AddParameter(UnitParameterFactory.Factory.RfidReaderInstalled);
            AddParameter(UnitParameterFactory.Factory.RfidMinBattery);
            AddParameter(UnitParameterFactory.Factory.MinSpeedToOpenTrip);
            AddParameter(UnitParameterFactory.Factory.CSQValue1);
            AddParameter(UnitParameterFactory.Factory.CSQValue2);
            AddParameter(UnitParameterFactory.Factory.CSQValue3);
            AddParameter(UnitParameterFactory.Factory.MinAllowedDiffBetweenLearnedOnToOff);
            AddParameter(UnitParameterFactory.Factory.RfidReaderId);
            AddParameter(UnitParameterFactory.Factory.MinTimesToLearnBeforeIgnitionDetection);
            AddParameter(UnitParameterFactory.Factory.DistanceFilterThreshold);
            AddParameter(UnitParameterFactory.Factory.DistanceCalculationMethod);
            AddParameter(UnitParameterFactory.Factory.DistanceRoughFilter);
            AddParameter(UnitParameterFactory.Factory.EcoAnticipationThreshold);
            AddParameter(UnitParameterFactory.Factory.ModemKeepPowerOnPd);
            AddParameter(UnitParameterFactory.Factory.EcmU2HDataMessagePeriodSeconds);
            AddParameter(UnitParameterFactory.Factory.EcmCoolandTempHighThresholdCelsius);
            AddParameter(UnitParameterFactory.Factory.EcmBatteryVoltageLowThresholdMilliVolt);
            AddParameter(UnitParameterFactory.Factory.EcmCoolantLevelLowThresholdPercent);
            AddParameter(UnitParameterFactory.Factory.EcmOilTemperaturHighThresholdCelsius);
            AddParameter(UnitParameterFactory.Factory.EcmOilLevelLowThresholdPercent);
            AddParameter(UnitParameterFactory.Factory.EcmAirPressureHighThresholdPa);
            AddParameter(UnitParameterFactory.Factory.EcmSensorSeatbeltStartSpeedHighThresholdKmh);
            AddParameter(UnitParameterFactory.Factory.EcmSensorSeatbeltEndSpeedLowThresholdKmh);
            AddParameter(UnitParameterFactory.Factory.EcmSensorSeatbeltDisconnectionTimeHighThresholdSeconds);
            AddParameter(UnitParameterFactory.Factory.EcmSensorReverseDisconnectionTimeHighThresholdSeconds);
            AddParameter(UnitParameterFactory.Factory.EcmSensorAutotapDisconnectionTimeHighThresholdSeconds);
            AddParameter(UnitParameterFactory.Factory.RfNodesNumber);
            AddParameter(UnitParameterFactory.Factory.RfLearnNet);
            AddParameter(UnitParameterFactory.Factory.RfEnableAudio);
            AddParameter(UnitParameterFactory.Factory.RfHealthFrequency);
            AddParameter(UnitParameterFactory.Factory.RfAlmexEnabled);
            AddParameter(UnitParameterFactory.Factory.RfNetworkEnabled);
            AddParameter(UnitParameterFactory.Factory.PsEnablePostedSpeed);
            AddParameter(UnitParameterFactory.Factory.PsApproachingAfterDeceleration);
            AddParameter(UnitParameterFactory.Factory.PsApproachingSpeedLimitThreshold);
            AddParameter(UnitParameterFactory.Factory.PsSpeedLimitViolationTolerance);
            AddParameter(UnitParameterFactory.Factory.PsMessgaeRepetitionFrequency);
            AddParameter(UnitParameterFactory.Factory.PsEventRegistrationGracePeriod);
            AddParameter(UnitParameterFactory.Factory.PsQueryFrequency);
            AddParameter(UnitParameterFactory.Factory.PsIpAddress);
            AddParameter(UnitParameterFactory.Factory.PsPortNumber);
            AddParameter(UnitParameterFactory.Factory.RfSeatbeltSensorInstalled);
            AddParameter(UnitParameterFactory.Factory.PsMinimumSpeedForQuery);
            AddParameter(UnitParameterFactory.Factory.PsDecelerationDeltaForQuery);
            AddParameter(UnitParameterFactory.Factory.EcmParametersToSend);
            AddParameter(UnitParameterFactory.Factory.RfFunctionsForDiagnostics);
            AddParameter(UnitParameterFactory.Factory.MeDeviceInstalled);
            AddParameter(UnitParameterFactory.Factory.MeHeadwayThreshold1);
            AddParameter(UnitParameterFactory.Factory.MeHeadwayGrace1);
            AddParameter(UnitParameterFactory.Factory.HDGPSEnable);
            AddParameter(UnitParameterFactory.Factory.HDGPSMinDistanceDev);
            AddParameter(UnitParameterFactory.Factory.HDGPSMaxDistanceDev);
            // This is the final registration. A new parameter goes where the unit-side order puts
            // it, which is after this line only if it comes last there too.
            AddParameter(UnitParameterFactory.Factory.HDGPSMaxHeadingDev);
        }



        /// <summary>
        /// Factory to get the paramter value from the offset and data
        /// </summary>
        /// <param name="unitParameter">Parameter to read</param>
        /// <param name="data">Data of the parameter to read</param>
        /// <returns>The value of the parameter in an object </returns>
        public override object GetParamFormatedValueByOffsetAndData(IUnitParameter unitParameter, byte[] data)
        {
            // The length check sits outside the try below, so an over-long payload raises its own
            // message instead of the generic decode error. Shorter data passes here and is left to
            // each case. For example, three bytes against a MaxByteCount of 2 throws here, while a
            // single byte for an Int16 fails later inside BitConverter.
            if (unitParameter.MaxByteCount < data.Length)
            {
                // The exception carries the offending bytes and names both the parameter and its
                // MaxByteCount.
                throw new SOLRINEXProtocolException(string.Format("Parameter {0} data length is longer than the parameter's MaxByteCount of {1}", unitParameter.Name, unitParameter.MaxByteCount), data);
            }
            // Any indexing, conversion or cast failure inside the switch is rethrown as a protocol
            // exception that carries the raw bytes. Examples are an empty array for Byte or a
            // three-byte array for Int32.
            try
            {
                // Each case returns a boxed value, so callers must unbox to the exact type
                // produced here: byte, sbyte, short, ushort, int, uint, long or string. Unboxing a
                // boxed ushort as int throws InvalidCastException. A ParamType with no case here
                // leaves the switch and reaches the throw after the catch.
                switch (unitParameter.ParamType)
                {
                    case ParameterType.Byte:
                        // Only the first byte is used, whereas the integer cases below read the
                        // trailing bytes. The two bytes 0x05 0x09 give 5.
                        return data[0];
                    case ParameterType.SByte:
                        // The byte is reinterpreted as two's complement, so 0xFF gives -1 and 0x7F
                        // gives 127.
                        return (sbyte)data[0];
                    case ParameterType.Int16:
                        // The whole array is reversed before reading from index 0. On a
                        // little-endian host, the usual case for .NET, this decodes the bytes as
                        // big-endian: 0x01 0x02 becomes 0x02 0x01 and reads as 258, and 0xFF 0xFE
                        // reads as -2. A longer array puts its last two bytes first, so 0x00 0x00
                        // 0x01 0x02 also reads as 258.
                        return BitConverter.ToInt16(Enumerable.Reverse(data).ToArray(), 0);
                    case ParameterType.Uint16:
                        // This uses the same reversal as Int16 but reads unsigned, so 0xFF 0xFE
                        // gives 65534 instead of -2.
                        return BitConverter.ToUInt16(Enumerable.Reverse(data).ToArray(), 0);
                    case ParameterType.Int32:
                        // This needs at least four bytes; with fewer, BitConverter throws and the
                        // catch reports the bytes. The bytes 0x00 0x00 0x01 0x00 read as 256.
                        return BitConverter.ToInt32(Enumerable.Reverse(data).ToArray(), 0);
                    case ParameterType.Uint32:
                        // This is an unsigned four-byte read in the same byte order. 0xFF 0xFF
                        // 0xFF 0xFF gives 4294967295, where Int32 would give -1.
                        return BitConverter.ToUInt32(Enumerable.Reverse(data).ToArray(), 0);
                    case ParameterType.Int64:
                        // This is an eight-byte read in the same order. An Int64 parameter with
                        // fewer than eight bytes ends in the catch.
                        return BitConverter.ToInt64(Enumerable.Reverse(data).ToArray(), 0);
                    case ParameterType.String:
                        // ASCII decoding turns any byte above 0x7F into '?', so non-ASCII text
                        // does not survive this conversion.
                        var str = Encoding.ASCII.GetString(data);
                        // The field may be padded with NUL bytes, and everything from the first
                        // NUL on is dropped. So 0x41 0x42 0x00 0x43 yields "AB" even though a C
                        // follows.
                        var intPos = str.IndexOf('\0');
                        if (intPos > -1)
                        {
                            str = str.Substring(0, intPos);
                        }
                        // Trim then removes surrounding whitespace, so " AB " returns "AB". An
                        // empty or all-NUL payload returns an empty string.
                        return str.Trim();
                    case ParameterType.ArrayOfUint16:
                        // This casts to the v5 array type named by the alias at the top. If a
                        // parameter's ParamType says ArrayOfUint16 but the object is another
                        // class, the cast throws InvalidCastException, and the catch wraps it.
                        var values = ((UnitParameterArrayOfUShort)unitParameter).ValueOf(data);
                        if (values != null)
                        {
                            // Values are joined with commas and no spaces, so 1, 2 and 300 become
                            // "1,2,300".
                            return string.Join(",", values);
                        }
                        // A null result from ValueOf becomes an empty string, so this case returns
                        // a string either way.
                        return "";
                }
            }
            catch (Exception ex)
            {
                // BitConverter.ToString renders the payload as hyphen-separated hex, for example
                // 01-02. The message of the caught exception is appended after the type.
                throw new SOLRINEXProtocolException(string.Format("Parameter {0} Value {1}({2}) is not valid {3} ", unitParameter.Name, BitConverter.ToString(data), unitParameter.ParamType, ex.Message), data);
            }
            // This is reached only when ParamType matched no case, since each case returns or
            // throws. No payload is passed, so the data argument is null, typed as byte[] to bind
            // to the same constructor form as the other throws.
            throw new SOLRINEXProtocolException(string.Format("Parameter {0} Type is not valid ({1})", unitParameter.Name, unitParameter.ParamType), (byte[])null);
        }

        /// <summary>
        /// Gets all the parameters in an output message according to the message requester type
        /// </summary>
        /// <param name="message">The message to get the params from</param>
        /// <returns>List of message entities</returns>
        public override Dictionary<IUnitParameter, object> GetParametersForMessage(IBaseUnitMessage message)
        {
            // A calibration acknowledgement yields exactly three entries and returns without
            // calling the base. Nothing the base would map for this message is added.
            if (message is U2HCalibAckMessage)
            {
                var u2HCalibAckMessage = (U2HCalibAckMessage)message;
                return new Dictionary<IUnitParameter, object>
                           {
                               {UnitParameterFactory.Factory.CalibX, u2HCalibAckMessage.XBias},
                               {UnitParameterFactory.Factory.CalibY, u2HCalibAckMessage.YBias},
                               {UnitParameterFactory.Factory.CalibZ, u2HCalibAckMessage.ZBias}
                           };
            }
            // A matrix points message is handled here only when its Alert is 0.
            if (message is U2HMatrixPointsMessage)
            {
                var u2HMatrixPointsMessage = (U2HMatrixPointsMessage)message;
                // With any nonzero Alert, for example 1, the matrix values are not reported here.
                // Control falls through to the base mapping below.
                if (u2HMatrixPointsMessage.Alert == 0)
                {
                    // These nine entries are keyed by the same factory instances registered in the
                    // constructor, A11 to A33.
                    return new Dictionary<IUnitParameter, object>
                                {
                                    {UnitParameterFactory.Factory.SvdMatrixA11, u2HMatrixPointsMessage.A11},
                                    {UnitParameterFactory.Factory.SvdMatrixA12, u2HMatrixPointsMessage.A12},
                                    {UnitParameterFactory.Factory.SvdMatrixA13, u2HMatrixPointsMessage.A13},
                                    {UnitParameterFactory.Factory.SvdMatrixA21, u2HMatrixPointsMessage.A21},
                                    {UnitParameterFactory.Factory.SvdMatrixA22, u2HMatrixPointsMessage.A22},
                                    {UnitParameterFactory.Factory.SvdMatrixA23, u2HMatrixPointsMessage.A23},
                                    {UnitParameterFactory.Factory.SvdMatrixA31, u2HMatrixPointsMessage.A31},
                                    {UnitParameterFactory.Factory.SvdMatrixA32, u2HMatrixPointsMessage.A32},
                                    {UnitParameterFactory.Factory.SvdMatrixA33, u2HMatrixPointsMessage.A33}
                                };
                }
            }
            // Other message types, and matrix messages with a nonzero Alert, get whatever the base
            // class maps. This override only places the two special cases in front of it.
            return base.GetParametersForMessage(message);
        }

        /// <summary>
        /// Find the software version parameter
        /// </summary>
        /// <returns>The software version parameter found</returns>
        public override IUnitParameter GetSoftwareVersionParameter()
        {
            // This returns the shared factory instance, the same object registered in the
            // constructor, instead of searching the table.
            return UnitParameterFactory.Factory.SoftwareVersion;
        }

        /// <summary>
        /// Find the profile version parameter
        /// </summary>
        /// <returns>The profile version parameter found</returns>
        public override IUnitParameter GetProfileVersionParameter()
        {
            // This points at the ProfileVersion entry registered in the constructor; keep the two
            // in step.
            return UnitParameterFactory.Factory.ProfileVersion;
        }
        
        /// <summary>
        /// Gets the unit id parameter
        /// </summary>
        /// <returns>The unit id parameter</returns>
        public override IUnitParameter GetUnitIdParameter()
        {
            // This is the same factory instance that the constructor adds as UnitId.
            return UnitParameterFactory.Factory.UnitId;
        }

        /// <summary>
        /// Gets the host name parameter
        /// </summary>
        /// <returns>The host name parameter</returns>
        public override IUnitParameter GetHostnameParameter()
        {
            // The host name comes from the HostIP parameter, because this table registers no
            // separate host name entry.
            return UnitParameterFactory.Factory.HostIP;
        }

        /// <summary>
        /// Gets the port parameter
        /// </summary>
        /// <returns>The port parameter</returns>
        public override IUnitParameter GetPortParameter()
        {
            // The port is the HostPort entry. HostPortGood, registered later, is a different
            // parameter and is not what this returns.
            return UnitParameterFactory.Factory.HostPort;
        }
    }
}
