/*
 * Builds the 7011 parameter map. The v7010 constructor, and v7009's before it, run first, so the
 * earlier parameters and both section end addresses are already set. This constructor then
 * overwrites CurrentFirmwareVersion with 7011 and registers Tm, Ps, Fs, beacon and debug
 * parameters. Unlike the 7010 constructor, it sets no section end address.
 */
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;
using v7010 = SOLRINEX.Framework.Protocol.Unit.v6.v7010;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7011
{
    /// <summary>
    /// Extending Unit-Parameters Class
    /// </summary>
    public class UnitParameters : v7010.UnitParameters
    {
        #region Constructors

        /// <summary>
        /// UnitParameter Constructor
        /// </summary>
        /// <param name="iReadAddrStart">StartAddress to read</param>
        /// <param name="iReadAddrEnd">EndAddress to read</param>
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            //================================================================================
            #region Set specific value

            CurrentFirmwareVersion = MinorVersion.FW_VERSION;

            #endregion
            //================================================================================

            #region Custom methods

            AddParameter(UnitParameterFactory.Factory.TmRailwayDetectionEnabled);
            // Railway detection uses an enable flag and a count of consecutive tests.
            AddParameter(UnitParameterFactory.Factory.TmRailwayDetectionConsecutiveTests);

            // Forcing no OOP at trip start takes an enable flag and a duration in seconds.
            AddParameter(UnitParameterFactory.Factory.TmStartTripForceNoOopEnabled);
            AddParameter(UnitParameterFactory.Factory.TmStartTripForceNoOopDurationInSec);

            // The same pair of settings, for forcing no walking at trip start.
            AddParameter(UnitParameterFactory.Factory.TmStartTripForceNoWalkingEnabled);
            AddParameter(UnitParameterFactory.Factory.TmStartTripForceNoWalkingDurationInSec);

            // Ending a trip on OOP takes an enable flag and a test duration, given both in seconds
            // and as a percentage.
            AddParameter(UnitParameterFactory.Factory.TmEndTripOnOopEnabled);
            AddParameter(UnitParameterFactory.Factory.TmEndTripOnOopTestDurationInSec);
            AddParameter(UnitParameterFactory.Factory.TmEndTripOnOopTestDurationInPercentage);

            // The walking counterpart of the three OOP end-trip settings above.
            AddParameter(UnitParameterFactory.Factory.TmEndTripOnWalkingEnabled);
            AddParameter(UnitParameterFactory.Factory.TmEndTripOnWalkingTestDurationInSec);
            AddParameter(UnitParameterFactory.Factory.TmEndTripOnWalkingTestDurationInPercentage);

            // A single flag for the significant-location-change optimisation.
            AddParameter(UnitParameterFactory.Factory.TmEnableSignificantLocationChangeOptimization);

            // The posted-speed group: an enable flag, query speed and timing settings, a grace
            // period, a server IP address and port, a flashing-red timer, a query timeout and a
            // highway threshold. These arrive in the same version as the PostedSpeed message.
            AddParameter(UnitParameterFactory.Factory.PsEnablePostedSpeed);
            AddParameter(UnitParameterFactory.Factory.PsMinimumSpeedForQuery);
            AddParameter(UnitParameterFactory.Factory.PsMessageRepetitionFrequency);
            AddParameter(UnitParameterFactory.Factory.PsQueryFrequency);
            AddParameter(UnitParameterFactory.Factory.PsDecelerationDeltaForQuery);
            AddParameter(UnitParameterFactory.Factory.PsEventRegistrationGracePeriod);
            // An Fs-prefixed grace period, registered inside the Ps group.
            AddParameter(UnitParameterFactory.Factory.FsEventRegistrationGracePeriod);
            AddParameter(UnitParameterFactory.Factory.PsIpAddress);
            AddParameter(UnitParameterFactory.Factory.PsPortNumber);
            AddParameter(UnitParameterFactory.Factory.PsFlashingRedTimer);
            AddParameter(UnitParameterFactory.Factory.PsQueryTimeout);
            AddParameter(UnitParameterFactory.Factory.PsHighwaySpeedThreshold);

            // Beacon signal strengths for trip start and trip end, followed by the two
            // featuresDebugVerbusControl entries.
            AddParameter(UnitParameterFactory.Factory.BeaconStartTripSignalStrength);
            AddParameter(UnitParameterFactory.Factory.BeaconEndTripSignalStrength);
            AddParameter(UnitParameterFactory.Factory.featuresDebugVerbusControl1);
            AddParameter(UnitParameterFactory.Factory.featuresDebugVerbusControl2);

            #endregion
        }

        #endregion
    }
}
