/*
 * Read-only snapshot of one unit report: UnitTime and SSN, odometer, battery, four ADC readings
 * each with a status byte, and GPS speed, heading, status and satellite counts. It also holds
 * temperature, sleep reason, RPM and speed sensors, I/O, memory and board counters, GPRS retries,
 * operational mode and RadioWatermark. Several status values are raw uint or ushort words with no
 * enum applied here.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HUnitStatusMessage : IU2HMessage
    {
        DateTime UnitTime { get; }
        ushort SSN { get; }
        uint UnitStatus { get; }
        /// <summary>
        /// Signed int here, while IU2HUnitLocationMessage.Odometer is uint, so values passed
        /// between the two need a cast.
        /// </summary>
        int Odometer { get; }
        ushort BatteryLevel { get; }
        /// <summary>
        /// ADC1 to ADC4 are single bytes, 0 to 255, each paired with the matching ADC1Status to
        /// ADC4Status byte further down.
        /// </summary>
        byte ADC1 { get; }
        byte ADC2 { get; }
        byte ADC3 { get; }
        byte ADC4 { get; }
        ushort GpsStatus { get; }
        short GpsSpeed { get; }
        short GpsHeading { get; }
        short Temperature { get; }
        uint SleepReason { get; }
        byte GPSSatTotal { get; }
        byte GPSSatView { get; }
        short RPMSensor { get; }
        uint IOStatus { get; }
        short SpeedSensor { get; }
        uint BatteryStatus { get; }
        ushort MemoryStatus { get; }
        uint UnitStateStatus { get; }
        ushort GpsStatusEx { get; }
        ushort RemainingBoardMemory { get; }
        ushort BoardFlushCnt { get; }
        ushort BoardSleepCnt { get; }
        ushort GPRSRetry { get; }
        byte OperationalMode { get; }
        byte ADC1Status { get; }
        byte ADC2Status { get; }
        byte ADC3Status { get; }
        byte ADC4Status { get; }
        byte RadioWatermark { get; }
    }
}
