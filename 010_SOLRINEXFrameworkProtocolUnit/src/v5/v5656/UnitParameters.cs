/*
 * Extends the 5654 parameter list with four high-definition GPS settings and marks the list as
 * firmware 5656.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.v5654;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5656
{
    public class UnitParameters : v5654.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base (iReadAddrStart, iReadAddrEnd)
        {
            // The base constructor has already run and stored its own number, so this assignment
            // overwrites it with 5656.
            CurrentFirmwareVersion = v5656.MinorVersion.FW_VERSION;

            AddParameter(UnitParameterFactory.Factory.HighDefinitionGPSEnable);
            AddParameter(UnitParameterFactory.Factory.HDGPSMinimumDistanceDeviation);
            AddParameter(UnitParameterFactory.Factory.HDGPSMaximumDistanceDeviation);
            AddParameter(UnitParameterFactory.Factory.HDGPSMaximumHeadingDeviation);
        }
    }
}
