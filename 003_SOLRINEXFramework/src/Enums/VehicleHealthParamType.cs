/*
 * Lists the kinds of vehicle health readings, from coolant temperature and fuel level to
 * odometers, voltage and tire pressure.
 */
namespace SOLRINEX.Framework.Enums
{
    public enum VehicleHealthParamType
    {
        /// <summary>
        /// As the first member with value zero, this is the default of an unset field, not Unknown.
        /// </summary>
        CoolantTempC,
        FuelLevelPercent,
        TripOdometerM,
        AbsoluteOdometerM,
        OilTempC,
        CoolantLevelPercent,
        Voltage,
        RPM,
        Speed,
        ABS,
        OilLevel,
        EngineHours,
        VehicleLoad,
        OilPressure,
        AirPressure,
        RouteNumber,
        ReportedStartTime,
        Unknown,
        MilStatus,
        TirePressure
    }
}
