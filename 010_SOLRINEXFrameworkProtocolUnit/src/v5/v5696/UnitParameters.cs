/*
 * Extends the 5685 parameter list with two mode-learn settings and marks it as firmware 5696.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.v5685;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5696
{
    public class UnitParameters : v5685.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // Overwrites the 5685 number that the base constructor stored just before.
            CurrentFirmwareVersion = 5696;

            AddParameter(UnitParameterFactory.Factory.ModeLearnOnOff);
            AddParameter(UnitParameterFactory.Factory.TimeBetweenModeLearn);
        }
    }
}
