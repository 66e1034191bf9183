/*
 * Extends the 5708 parameter list with one sample-count setting and marks it as firmware 5712.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.v5708;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5712
{
    public class UnitParameters : v5708.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // Overwrites the 5708 number set during the base constructor.
            CurrentFirmwareVersion = v5712.MinorVersion.FW_VERSION;

            AddParameter(UnitParameterFactory.Factory.MfvNumOfSamplesToEnd);
        }
    }
}
