/*
 * Inherits the v5364 table and retires CalibrationDiagnosticsEnabled, the byte that v5364
 * registered at offset 321.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5417
{
    public class UnitParameters : v5364.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            AddObsoleteParameter("CalibrationDiagnosticsEnabled");
        }
    }
}
