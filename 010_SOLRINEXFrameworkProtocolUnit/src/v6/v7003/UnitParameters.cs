/*
 * Builds the firmware 7003 set on top of 7002. SessionTimeout, which the 6000 constructor
 * registered, goes to AddObsoleteParameter, and three distracted-driving parameters are added. The
 * UI group's end then moves to the last of those three, while the UI start keeps its 6000 value.
 */
using v7002Parameters = SOLRINEX.Framework.Protocol.Unit.v6.v7002.UnitParameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7003
{
    public class UnitParameters : v7002Parameters
    {
        #region CTors
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 7003;

            #region Session
            AddObsoleteParameter(UnitParameterFactory.Factory.SessionTimeout);
            #endregion Session

            #region UI
            AddParameter(UnitParameterFactory.Factory.EnableDistractedDriving);
            AddParameter(UnitParameterFactory.Factory.DistractedDrivingHideStatusBar);
            AddParameter(UnitParameterFactory.Factory.EnableDistractedDrivingForPersonalTrip);
            // The UI end was set in 6000 from TimeTillTripInfo and now follows the last
            // distracted-driving parameter.
            UIEndAddress = UnitParameterFactory.Factory.EnableDistractedDrivingForPersonalTrip.StartAddress + UnitParameterFactory.Factory.EnableDistractedDrivingForPersonalTrip.MaxByteCount - 1;
            #endregion UI
        }
        #endregion CTors
    }
}
