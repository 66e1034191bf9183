using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5788
{
    /// <summary>
    /// Holds all of the <code>UnitParameters</code> associated with the firmware revision 5.7.8.8.
    /// </summary>
    class UnitParameters : v5783.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 5788;

            //5.8.8.8
            AddParameter(UnitParameterFactory.Factory.DriverButtonInstalled);
            AddParameter(UnitParameterFactory.Factory.PanicButtonEnabled);
            AddParameter(UnitParameterFactory.Factory.VideoRecordButtonEnabled);
            AddParameter(UnitParameterFactory.Factory.DriverButtonConfirmationSoundEnabled);
        }//constructor
    }//class UnitParameters
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5788
