/*
 * Unit parameter set for firmware 5729: the v5719 set with its firmware version changed to 5729
 * and four more parameters taken from the shared factory.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5729
{
    public class UnitParameters : v5719.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 5729;

            // These are added after the base constructor has filled in the inherited parameters.
            AddParameter(UnitParameterFactory.Factory.GainX);
            AddParameter(UnitParameterFactory.Factory.GainY);
            AddParameter(UnitParameterFactory.Factory.SpeedValidatorInvalidatePosition);
            AddParameter(UnitParameterFactory.Factory.DistanceFilterMaxMetersPerSecond);
        }
    }
}
