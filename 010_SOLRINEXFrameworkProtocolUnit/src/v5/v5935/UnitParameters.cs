/*
 * Unit parameter set for firmware 5935. It builds the v5930 set over the same read window, sets
 * CurrentFirmwareVersion to 5935 after the base constructors, and adds the red event tolerance and
 * red speed event enable parameters.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5935
{
    internal class UnitParameters : v5930.UnitParameters
    {
        #region Constructors

        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd): 
            base (iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = v5935.MinorVersion.FW_VERSION;

            // Limits Event Tolerance Param
            AddParameter(UnitParameterFactory.Factory.PsRedEventLimitViolationTolerance);

            // Secondary Speed Limit Enable Param
            AddParameter(UnitParameterFactory.Factory.EnableRedSpeedEvents);
        } 
        
        #endregion Constructors
    }
}
