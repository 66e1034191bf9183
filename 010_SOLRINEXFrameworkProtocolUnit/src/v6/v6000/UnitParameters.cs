/*
 * Builds the parameter map for firmware 6000 units and turns raw parameter bytes into typed
 * values. The constructor registers parameters from UnitParameterFactory.Factory in five groups:
 * system, communication, event, kinematics and UI. For each group it records the first and last
 * byte address, taking the start from the group's first parameter and the end from its last. The
 * firmware classes derived from this one run this constructor first, then add or retire parameters
 * and move these bounds. Decoding checks the byte count against the parameter's maximum, converts
 * by parameter type, and wraps any conversion failure in a SOLRINEXProtocolException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Interface;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Messages;
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v6000
{
    public class UnitParameters : BaseUnitParameters
    {
        #region Private Members
        /// <summary>
        /// Each Start/End pair holds the inclusive first and last byte address of one group. The
        /// pairs stay zero until the constructor fills them. They are internal, not private, so the
        /// derived firmware classes can overwrite them after adding parameters.
        /// </summary>
        internal int SystemStartAddress = 0;
        internal int SystemEndAddress = 0;

        internal int CommunicationStartAddress = 0;
        internal int CommunicationEndAddress = 0;

        internal int EventStartAddress = 0;
        internal int EventEndAddress = 0;

        internal int KinematicsStartAddress = 0;
        internal int KinematicsEndAddress = 0;

        internal int UIStartAddress = 0;
        internal int UIEndAddress = 0;
        #endregion
        
        #region CTors
        /// <summary>
        /// The two read addresses go straight to the base class. If you add a parameter after a
        /// group's current last one, update that group's end line too, because each end is computed
        /// from one named parameter.
        /// </summary>
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            MaxFirmwareVersion = 7999; //we are not supporting devices that have 8000 and above.
            CurrentFirmwareVersion = 6000;
      
            SystemStartAddress = UnitParameterFactory.Factory.UnitId.StartAddress;
            #region System
            AddParameter(UnitParameterFactory.Factory.UnitId);
            AddParameter(UnitParameterFactory.Factory.SessionNumber);
            AddParameter(UnitParameterFactory.Factory.SessionTimeout);
            AddParameter(UnitParameterFactory.Factory.SupportEmail);
            AddParameter(UnitParameterFactory.Factory.SoftwareVersion);
            AddParameter(UnitParameterFactory.Factory.HardwareOSVersion);
            AddParameter(UnitParameterFactory.Factory.HardwareType);
            // The end is inclusive. For example, a parameter starting at 40 with MaxByteCount 8
            // occupies bytes 40 to 47, so the group ends at 40 + 8 - 1 = 47.
            SystemEndAddress = UnitParameterFactory.Factory.HardwareType.StartAddress + UnitParameterFactory.Factory.HardwareType.MaxByteCount - 1;
            #endregion System

            CommunicationStartAddress = UnitParameterFactory.Factory.HostIP.StartAddress;
            #region Communication
            AddParameter(UnitParameterFactory.Factory.HostIP);
            AddParameter(UnitParameterFactory.Factory.HostPort);
            AddParameter(UnitParameterFactory.Factory.FacadeUrl);
            CommunicationEndAddress = UnitParameterFactory.Factory.FacadeUrl.StartAddress + UnitParameterFactory.Factory.FacadeUrl.MaxByteCount - 1;
            #endregion Communication

            EventStartAddress = UnitParameterFactory.Factory.ProfileVersion.StartAddress;
            #region Event
            AddParameter(UnitParameterFactory.Factory.ProfileVersion);
            AddParameter(UnitParameterFactory.Factory.SpeedAlert);
            AddParameter(UnitParameterFactory.Factory.SpeedGap);
            AddParameter(UnitParameterFactory.Factory.YellowScore);
            AddParameter(UnitParameterFactory.Factory.RedScore);
            AddParameter(UnitParameterFactory.Factory.GreenEventsEnabled);
            AddParameter(UnitParameterFactory.Factory.ScoreReduce);
            AddParameter(UnitParameterFactory.Factory.ScoreSpeedIncrement);
            AddParameter(UnitParameterFactory.Factory.GPSTrackingInterval);
            AddParameter(UnitParameterFactory.Factory.VSPRecoverReset);
            AddParameter(UnitParameterFactory.Factory.SafeSpeedGap);
            AddParameter(UnitParameterFactory.Factory.TimeToOpenSpeedEvent);
            EventEndAddress = UnitParameterFactory.Factory.TimeToOpenSpeedEvent.StartAddress + UnitParameterFactory.Factory.TimeToOpenSpeedEvent.MaxByteCount - 1;
            #endregion Event

            KinematicsStartAddress = UnitParameterFactory.Factory.AbnormalSpeedLimit.StartAddress;
            #region Kinematics
            AddParameter(UnitParameterFactory.Factory.AbnormalSpeedLimit);
            AddParameter(UnitParameterFactory.Factory.DynamicGravityLimitStatic);
            AddParameter(UnitParameterFactory.Factory.VibrationThresholdIgnition);
            AddParameter(UnitParameterFactory.Factory.VibrationThresholdDriving);
            AddParameter(UnitParameterFactory.Factory.Sensitivity);
            AddParameter(UnitParameterFactory.Factory.MinSpeedForDistanceCalculation);
            AddParameter(UnitParameterFactory.Factory.DynamicGravityLimitMin);
            AddParameter(UnitParameterFactory.Factory.DynamicGravityLimitMax);
            AddParameter(UnitParameterFactory.Factory.DynamicGravitySpeedMax);
            AddParameter(UnitParameterFactory.Factory.NumEventsForCalibration);
            KinematicsEndAddress = UnitParameterFactory.Factory.NumEventsForCalibration.StartAddress + UnitParameterFactory.Factory.NumEventsForCalibration.MaxByteCount - 1;
            #endregion Kinematics

            UIStartAddress = UnitParameterFactory.Factory.AudioFeedback.StartAddress;
            #region UI
            AddParameter(UnitParameterFactory.Factory.AudioFeedback);
            AddParameter(UnitParameterFactory.Factory.VerbalFeedback);
            AddParameter(UnitParameterFactory.Factory.BlindProfile);
            AddParameter(UnitParameterFactory.Factory.EventDisplayDuration);
            AddParameter(UnitParameterFactory.Factory.TimeTillTripInfo);
            UIEndAddress = UnitParameterFactory.Factory.TimeTillTripInfo.StartAddress + UnitParameterFactory.Factory.TimeTillTripInfo.MaxByteCount - 1;
            #endregion UI
        }
        #endregion CTors

        #region Virtual Methods
        /// <summary>
        /// data must not be null, because its Length is read before the try block. Data longer than
        /// MaxByteCount is rejected at once. Shorter data is accepted and fails only if the chosen
        /// conversion needs more bytes, and the catch below wraps that failure.
        /// </summary>
        public override object GetParamFormatedValueByOffsetAndData(IUnitParameter unitParameter, byte[] data)
        {
            if (unitParameter.MaxByteCount < data.Length)
            {
               throw new SOLRINEXProtocolException(string.Format("Parameter {0} data length is longer than parameter MaxByteCount({1})",unitParameter.Name,unitParameter.MaxByteCount), data);
            }

            try
            {

                switch (unitParameter.ParamType)
                {
                    case ParameterType.UINT8:
                        {
                            // Returns a boxed byte. An empty array throws
                            // IndexOutOfRangeException, which the catch turns into a protocol
                            // exception.
                            return data[0];
                        }
                    case ParameterType.INT8:
                        {
                            // This is two's complement done by hand: 0xF0 is 240, which is not
                            // below 128, so the result is 240 - 256 = -16. Because the conditional
                            // mixes byte and int, the value comes back as a boxed int, unlike
                            // UINT8.
                            return data[0] < 128 ? data[0] : data[0] - (256);
                        }
                    case ParameterType.INT16:
                        {
                            // The bytes arrive most significant first, and reversing them lets
                            // BitConverter read them on a little-endian host. For example, 0x01
                            // 0x2C becomes 0x2C 0x01, which reads as 300. With more than two
                            // bytes, only the last two received are used.
                            return BitConverter.ToInt16(Enumerable.Reverse(data).ToArray(), 0);
                        }
                    case ParameterType.UINT16:
                        {
                            return BitConverter.ToUInt16(Enumerable.Reverse(data).ToArray(), 0);
                        }
                    case ParameterType.INT32:
                        {
                            // Uses the same reversal with four bytes. Fewer than four makes
                            // BitConverter throw, and the catch wraps that exception.
                            return (BitConverter.ToInt32(Enumerable.Reverse(data).ToArray(), 0));
                        }
                    case ParameterType.UINT32:
                        {
                            return (BitConverter.ToUInt32(Enumerable.Reverse(data).ToArray(), 0));
                        }
                    case ParameterType.STRING:
                        {
                            // Encoding.ASCII maps bytes above 127 to '?'. The text is cut at the
                            // first NUL and then trimmed, so the bytes for "AB " followed by zero
                            // bytes give "AB".
                            string value = Encoding.ASCII.GetString(data);
                            int index = value.IndexOf('\0');
                            if (index > -1)
                            {
                                value = value.Substring(0, index);
                            }
                            return value.Trim();
                        }
                    default:
                        {
                            // Unknown types leave the switch and reach the throw after the try
                            // block.
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                string strData = BitConverter.ToString(data);
                // The hex dump from BitConverter.ToString, such as 01-2C, shows the rejected bytes
                // alongside the type and the inner message.
                throw new SOLRINEXProtocolException(string.Format("Parameter {0} Value {1}({2}) is not valid {3} ", unitParameter.Name, strData, unitParameter.ParamType, ex.Message), data);
            }

            throw new SOLRINEXProtocolException(string.Format("Parameter {0} Type is not valid ({1})", unitParameter.Name,unitParameter.ParamType), null);
        }

        public override Dictionary<IUnitParameter, object> GetParametersForMessage(IBaseUnitMessage message)
        {
            return base.GetParametersForMessage(message);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Each getter here returns a factory parameter that the constructor also registers:
        /// ProfileVersion in the event group, SoftwareVersion and UnitId in the system group, and
        /// HostIP and HostPort in the communication group.
        /// </summary>
        public override IUnitParameter GetProfileVersionParameter()
        {
            return UnitParameterFactory.Factory.ProfileVersion;
        }

        public override IUnitParameter GetSoftwareVersionParameter()
        {
            return UnitParameterFactory.Factory.SoftwareVersion;
        }

        public override IUnitParameter GetUnitIdParameter()
        {
            return UnitParameterFactory.Factory.UnitId;
        }

        public override IUnitParameter GetHostnameParameter()
        {
            return UnitParameterFactory.Factory.HostIP;
        }

        public override IUnitParameter GetPortParameter()
        {
            return UnitParameterFactory.Factory.HostPort;
        }
        #endregion Public Methods
    }
}
