using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5877
{
    /// <summary>
    /// Holds all of the <code>UnitParameters</code> associated with the firmware revision 5.8.7.7.
    /// </summary>
    class UnitParameters : v5873.UnitParameters
    {
        /// <summary>
        /// Both read addresses are passed unchanged to the base chain, and this constructor makes
        /// no other use of them.
        /// </summary>
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // This runs after the base constructors, so it overwrites the 5873 they assign.
            CurrentFirmwareVersion = 5877;

            //5.8.7.7
            AddParameter(UnitParameterFactory.Factory.PlayLandmarkAlertsTwice);
            AddParameter(UnitParameterFactory.Factory.PlayBeepBeforeLandmarkAlerts);
            AddParameter(UnitParameterFactory.Factory.LandmarkHeadingTolerance);
            AddParameter(UnitParameterFactory.Factory.SendLandmarkAlertExtendedMessage);

            // Groups 0 to 3 each get a sound number here and a duration in the block below.
            AddParameter(UnitParameterFactory.Factory.LandmarksAlertGroup0SoundNumber);
            AddParameter(UnitParameterFactory.Factory.LandmarksAlertGroup1SoundNumber);
            AddParameter(UnitParameterFactory.Factory.LandmarksAlertGroup2SoundNumber);
            AddParameter(UnitParameterFactory.Factory.LandmarksAlertGroup3SoundNumber);

            AddParameter(UnitParameterFactory.Factory.LandmarksAlertGroup0SoundDuration);
            AddParameter(UnitParameterFactory.Factory.LandmarksAlertGroup1SoundDuration);
            AddParameter(UnitParameterFactory.Factory.LandmarksAlertGroup2SoundDuration);
            AddParameter(UnitParameterFactory.Factory.LandmarksAlertGroup3SoundDuration);
        }//constructor
    }//class UnitParameters
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5877
