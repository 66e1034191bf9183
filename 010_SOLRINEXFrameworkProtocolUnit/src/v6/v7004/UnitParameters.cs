/*
 * Builds the firmware 7004 set on top of 7003. AudioFeedback and VerbalFeedback, which were UI
 * parameters in 6000, go to AddObsoleteParameter. Four new parameters extend the system group,
 * with its end moving to AccelerometerType, and four more extend the UI group.
 */
using v7003Parameters = SOLRINEX.Framework.Protocol.Unit.v6.v7003.UnitParameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7004
{
    public class UnitParameters : v7003Parameters
    {
        #region CTors
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 7004;

            #region System
            // In 6000 the UI start address came from AudioFeedback, so retiring it here is why
            // UIStartAddress is reset below.
            AddObsoleteParameter(UnitParameterFactory.Factory.VerbalFeedback);
            AddObsoleteParameter(UnitParameterFactory.Factory.AudioFeedback);
            AddParameter(UnitParameterFactory.Factory.PeriodicWakeupTime);
            AddParameter(UnitParameterFactory.Factory.ResolutionWidth);
            AddParameter(UnitParameterFactory.Factory.ResolutionHeight);
            AddParameter(UnitParameterFactory.Factory.AccelerometerType);
            SystemEndAddress = UnitParameterFactory.Factory.AccelerometerType.StartAddress + UnitParameterFactory.Factory.AccelerometerType.MaxByteCount - 1;
            #endregion System

            // The UI start moves to BlindProfile, the 6000 UI parameter registered right after the
            // two retired above. No other class here changes UIStartAddress after the 6000
            // constructor.
            UIStartAddress = UnitParameterFactory.Factory.BlindProfile.StartAddress;
            #region UI
            AddParameter(UnitParameterFactory.Factory.PrefVerbalNotifications);
            AddParameter(UnitParameterFactory.Factory.PrefSoundNotifications);
            AddParameter(UnitParameterFactory.Factory.PrefBackgroundPopups);
            AddParameter(UnitParameterFactory.Factory.DistractedDrivingAllowIncomingCalls);
            UIEndAddress = UnitParameterFactory.Factory.DistractedDrivingAllowIncomingCalls.StartAddress + UnitParameterFactory.Factory.DistractedDrivingAllowIncomingCalls.MaxByteCount - 1;
            #endregion UI
        }
        #endregion CTors
    }
}
