/*
 * Firmware 5540 set: extends v5527 with twelve Ecm-prefixed parameters. One is a U2H data message
 * period, and eleven are thresholds. Each name states its unit: Celsius, millivolts, percent,
 * pascals, km/h or seconds.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5540 {
    public class UnitParameters : v5.v5527.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5540;
            AddParameter(UnitParameterFactory.Factory.EcmU2HDataMessagePeriodSeconds);
            // Coolant, battery, oil and air pressure thresholds come next, each a single high or
            // low limit.
            AddParameter(UnitParameterFactory.Factory.EcmCoolandTempHighThresholdCelsius);
            AddParameter(UnitParameterFactory.Factory.EcmBatteryVoltageLowThresholdMilliVolt);
            AddParameter(UnitParameterFactory.Factory.EcmCoolantLevelLowThresholdPercent);
            AddParameter(UnitParameterFactory.Factory.EcmOilTemperaturHighThresholdCelsius);
            AddParameter(UnitParameterFactory.Factory.EcmOilLevelLowThresholdPercent);
            AddParameter(UnitParameterFactory.Factory.EcmAirPressureHighThresholdPa);
            // Three seatbelt entries follow: a start speed, an end speed and a disconnection time;
            // reverse and autotap have disconnection times only.
            AddParameter(UnitParameterFactory.Factory.EcmSensorSeatbeltStartSpeedHighThresholdKmh);
            AddParameter(UnitParameterFactory.Factory.EcmSensorSeatbeltEndSpeedLowThresholdKmh);
            AddParameter(UnitParameterFactory.Factory.EcmSensorSeatbeltDisconnectionTimeHighThresholdSeconds);
            AddParameter(UnitParameterFactory.Factory.EcmSensorReverseDisconnectionTimeHighThresholdSeconds);
            AddParameter(UnitParameterFactory.Factory.EcmSensorAutotapDisconnectionTimeHighThresholdSeconds);
        }
    }
}
