/*
 * Unit parameter set for firmware 5936. It extends the v5935 set over the same read window, sets
 * CurrentFirmwareVersion to 5936 and adds the maximum event duration parameter.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5936
{
    internal class UnitParameters:v5935.UnitParameters
    {
        #region Constructors

        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd): 
            base (iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = v5936.MinorVersion.FW_VERSION;

            // Maximum Event Duration Param
            AddParameter(UnitParameterFactory.Factory.PsMaximumEventDuration);
        }

        #endregion Constructors
    }
}
