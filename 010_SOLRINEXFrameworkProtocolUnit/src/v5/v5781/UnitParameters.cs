using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5781
{
    /// <summary>
    /// Holds all of the <code>UnitParameters</code> associated with the firmware revision 5.7.8.1.
    /// </summary>
    class UnitParameters : SOLRINEX.Framework.Protocol.Unit.v5.v5780.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 5781;

            //5.8.1
            AddParameter(UnitParameterFactory.Factory.BackingVoiceEnable);
            AddParameter(UnitParameterFactory.Factory.IgnitionVoiceEnable);
        }//constructor
    }//class UnitParameters
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5781
