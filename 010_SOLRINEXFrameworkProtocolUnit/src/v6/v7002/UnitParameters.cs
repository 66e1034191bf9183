/*
 * Builds the firmware 7002 parameter set. The 6000 constructor runs first and registers its full
 * set, then AsimovVersion is added and the system group's end moves to that parameter's last byte.
 */
using v6000Parameters = SOLRINEX.Framework.Protocol.Unit.v6.v6000.UnitParameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7002
{
    public class UnitParameters : v6000Parameters
    {
        #region CTors
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 7002;

            #region System
            AddParameter(UnitParameterFactory.Factory.AsimovVersion);
            SystemEndAddress = UnitParameterFactory.Factory.AsimovVersion.StartAddress + UnitParameterFactory.Factory.AsimovVersion.MaxByteCount - 1;
            #endregion System

        }
        #endregion CTors
    }
}
