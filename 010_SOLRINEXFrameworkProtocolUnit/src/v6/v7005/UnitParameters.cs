/*
 * Builds the firmware 7005 set on top of 7004. It adds two GPS-reception distance-filter
 * parameters to the kinematics group and three phone-related parameters to the UI group: an
 * emergency number plus call and SMS auto-reply text. Each group's end then moves to its new last
 * parameter.
 */
using v7004Parameters = SOLRINEX.Framework.Protocol.Unit.v6.v7004.UnitParameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7005
{
    public class UnitParameters : v7004Parameters
    {
        #region CTors
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 7005;

            #region Kinematics
            AddParameter(UnitParameterFactory.Factory.DistanceGpsReceptionFilter);
            AddParameter(UnitParameterFactory.Factory.DistanceGpsReceptionFilterMinDuration);
            // The end is taken from this parameter alone, so the range is right only if this
            // parameter has the highest address in the group.
            KinematicsEndAddress = UnitParameterFactory.Factory.DistanceGpsReceptionFilterMinDuration.StartAddress + UnitParameterFactory.Factory.DistanceGpsReceptionFilterMinDuration.MaxByteCount - 1;
            #endregion Kinematics

            #region UI
            AddParameter(UnitParameterFactory.Factory.EmergencyCallPhoneNumber);
            AddParameter(UnitParameterFactory.Factory.IncomingCallAutoReplyMessage);
            AddParameter(UnitParameterFactory.Factory.IncomingSMSAutoReplyMessage);
            UIEndAddress = UnitParameterFactory.Factory.IncomingSMSAutoReplyMessage.StartAddress + UnitParameterFactory.Factory.IncomingSMSAutoReplyMessage.MaxByteCount - 1;
            #endregion UI
        }
        #endregion CTors
    }
}
