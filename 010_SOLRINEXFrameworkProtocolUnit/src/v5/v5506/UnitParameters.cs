/*
 * Firmware 5506 set: on top of v5505 it adds a minimum allowed difference between the learned on
 * and off values, and an RFID reader identifier.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5506 {
    public class UnitParameters : v5.v5505.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5506;
            AddParameter(UnitParameterFactory.Factory.MinAllowedDiffBetweenLearnedOnToOff);
            AddParameter(UnitParameterFactory.Factory.RfidReaderId);
        }
    }
}
