/*
 * Extends the 5656 parameter list with one EEPROM flag and marks it as firmware 5683.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.v5656;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5683
{
    public class UnitParameters : v5656.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) 
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = v5683.MinorVersion.FW_VERSION;

            // The four GPS settings from the 5656 constructor are already in the list when this
            // one is added.
            AddParameter(UnitParameterFactory.Factory.BadEEPROMFlag);
        }
    }
}
