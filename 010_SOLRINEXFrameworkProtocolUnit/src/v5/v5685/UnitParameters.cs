/*
 * Extends the 5683 parameter list with a UART port function setting and four debug parameters, and
 * marks it as firmware 5685.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.v5683;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5685
{
    public class UnitParameters : v5683.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // This runs after the base chain, so 5685 replaces the 5683 number stored by the base
            // constructor.
            CurrentFirmwareVersion = v5685.MinorVersion.FW_VERSION;

            AddParameter(UnitParameterFactory.Factory.UartPortFunction);
            AddParameter(UnitParameterFactory.Factory.DebugParameter1);
            AddParameter(UnitParameterFactory.Factory.DebugParameter2);
            AddParameter(UnitParameterFactory.Factory.DebugParameter3);
            AddParameter(UnitParameterFactory.Factory.DebugParameter4);
        }
    }
}
