/*
 * Builds the firmware 7008 set on top of 7007, adding three vertical ED threshold levels to the
 * event group and extending its end to cover them.
 */
using v7007Parameters = SOLRINEX.Framework.Protocol.Unit.v6.v7007.UnitParameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7008
{
    public class UnitParameters : v7007Parameters
    {
        #region CTors
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 7008;

            #region Event

            AddParameter(UnitParameterFactory.Factory.EDThresholdLevelVertical0);
            AddParameter(UnitParameterFactory.Factory.EDThresholdLevelVertical1);
            AddParameter(UnitParameterFactory.Factory.EDThresholdLevelVertical2);
            // This replaces the event end that 7007 took from VspBrakingMinDurationForGpsFilter.
            EventEndAddress = UnitParameterFactory.Factory.EDThresholdLevelVertical2.StartAddress + UnitParameterFactory.Factory.EDThresholdLevelVertical2.MaxByteCount - 1;
            #endregion Event
        }
        #endregion CTors
    }
}
