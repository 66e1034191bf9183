/*
 * Builds the firmware 7006 set on top of 7005. It adds MinLogLevel to the system group and two
 * return-to-cradle parameters to the kinematics group, and moves each group's end to the last
 * parameter added.
 */
using v7005Parameters = SOLRINEX.Framework.Protocol.Unit.v6.v7005.UnitParameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7006
{
    public class UnitParameters : v7005Parameters
    {
        #region CTors
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 7006;

            #region System
            AddParameter(UnitParameterFactory.Factory.MinLogLevel);
            // This replaces the system end that 7004 took from AccelerometerType.
            SystemEndAddress = UnitParameterFactory.Factory.MinLogLevel.StartAddress + UnitParameterFactory.Factory.MinLogLevel.MaxByteCount - 1;
            #endregion System

            #region Kinematics
            AddParameter(UnitParameterFactory.Factory.ReturnToCradleAlpha);
            AddParameter(UnitParameterFactory.Factory.ReturnToCradleMinTimeResetG);
            KinematicsEndAddress = UnitParameterFactory.Factory.ReturnToCradleMinTimeResetG.StartAddress + UnitParameterFactory.Factory.ReturnToCradleMinTimeResetG.MaxByteCount - 1;
            #endregion Kinematics
        }
        #endregion CTors
    }
}
