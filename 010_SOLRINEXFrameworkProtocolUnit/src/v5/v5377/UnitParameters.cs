/*
 * Firmware 5377 set: builds on v5376 and adds periodic wakeup time, time in parking mode and a GPS
 * filter time limit, in that order, after all inherited parameters.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5377 {
    public class UnitParameters : v5.v5376.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5377;
            AddParameter(UnitParameterFactory.Factory.PeriodicWakeupTime);
            AddParameter(UnitParameterFactory.Factory.TimeInParkingMode);
            AddParameter(UnitParameterFactory.Factory.GpsFilterTimeLimit);
        }
    }
}
