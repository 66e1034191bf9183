/*
 * Builds the 7010 parameter map on top of v7009's. The base constructor runs first with the read
 * range. This constructor then sets the firmware version to 7010 and marks the distracted-driving
 * incoming-call parameter as obsolete. It registers five acceleration-spec parameters and the
 * incoming-call policy, and records two section end addresses. A subclass constructor runs after
 * this one, so any CurrentFirmwareVersion it assigns replaces 7010.
 */
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;
using v7009 = SOLRINEX.Framework.Protocol.Unit.v6.v7009;


namespace SOLRINEX.Framework.Protocol.Unit.v6.v7010
{
    /// <summary>
    /// Extending Unit-Parameters Class
    /// </summary>
    public class UnitParameters : v7009.UnitParameters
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

            AddObsoleteParameter(UnitParameterFactory.Factory.DistractedDrivingAllowIncomingCalls);

            // Adds the five acceleration-spec entries, ending with the method id whose bytes close
            // the kinematics section.
            AddParameter(UnitParameterFactory.Factory.AcclrSpecsForHeavyVehicle);
            AddParameter(UnitParameterFactory.Factory.AcclrSpecsConfigurable);
            AddParameter(UnitParameterFactory.Factory.AcclrSpecsEngineOffThreshold);
            AddParameter(UnitParameterFactory.Factory.AcclrSpecsIdlingThreshold);
            AddParameter(UnitParameterFactory.Factory.AcclrSpecsMethodId);

            // Inclusive last byte: start plus byte count minus one. For example, a start of 0x100
            // with 4 bytes gives 0x103.
            KinematicsEndAddress = UnitParameterFactory.Factory.AcclrSpecsMethodId.StartAddress + UnitParameterFactory.Factory.AcclrSpecsMethodId.MaxByteCount - 1;

            AddParameter(UnitParameterFactory.Factory.IncomingCallPolicy);

            // The UI section ends on the last byte of IncomingCallPolicy, found by the same rule.
            UIEndAddress = UnitParameterFactory.Factory.IncomingCallPolicy.StartAddress + UnitParameterFactory.Factory.IncomingCallPolicy.MaxByteCount - 1;

            #endregion
            //================================================================================
        }

        #endregion
    }
}
