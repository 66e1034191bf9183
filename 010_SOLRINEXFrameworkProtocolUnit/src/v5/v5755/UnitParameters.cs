using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5755
{
    /// <summary>
    /// Holds all of the <code>UnitParameters</code> associated with the firmware revision 5.7.5.5.
    /// </summary>
    class UnitParameters : SOLRINEX.Framework.Protocol.Unit.v5.v5749.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 5755;
            AddParameter(UnitParameterFactory.Factory.KeyAssociationTouchTime);
        }//constructor
    }//class UnitParameters
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5755
