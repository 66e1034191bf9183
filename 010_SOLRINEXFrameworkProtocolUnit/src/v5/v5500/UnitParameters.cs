/*
 * Firmware 5500 set: extends v5425 with five driver-identification parameters. Four concern an
 * RFID reader (time window, minimum read rate, installed flag, minimum battery), and one sets the
 * driver ID method itself.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5500 {
    public class UnitParameters : v5.v5425.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5500;
            AddParameter(UnitParameterFactory.Factory.RfidTimeWindowSize);
            AddParameter(UnitParameterFactory.Factory.RfidMinReadRate);
            AddParameter(UnitParameterFactory.Factory.DriverIdMethod);
            AddParameter(UnitParameterFactory.Factory.RfidReaderInstalled);
            AddParameter(UnitParameterFactory.Factory.RfidMinBattery);
        }
    }
}
