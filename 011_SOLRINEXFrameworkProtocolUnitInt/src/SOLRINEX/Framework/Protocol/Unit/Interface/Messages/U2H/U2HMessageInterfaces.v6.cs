using System;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    /// <summary>
    /// Write side of the v6 U2HCalibAckMessage.
    /// </summary>
    public interface IU2HCalibAckMessageModifier : IU2HMessage
    {
        ushort XBias { set; }
        ushort YBias { set; }
        ushort ZBias { set; }
    }

    /// <summary>
    /// Read and write side of the v6 U2HBeaconBatteryLevelMessage.
    /// </summary>
    public interface IU2HBeaconBatteryLevelMessageModifier : IU2HMessage
    {
        byte[] BeaconShortCodeBuffer { get; set; }
        string BeaconShortCode { get; }
        byte BatteryLevel { get; set; }
        DateTime TimeStamp { get; set; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of the v6 U2HMobileMonitoringMessage.
    /// </summary>
    public interface IU2HMobileMonitoringMessage : IU2HMessage
    {
        string AppVersion { get; }
        short BuildNumber { get; }
        byte OperatingSystem { get; }
        byte UserMode { get; }
        byte UserType { get; }
        byte MonitorType { get; }
        string MonitoringData { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of the v6 U2HMobileTamperingMessage.
    /// </summary>
    public interface IU2HMobileTamperingMessage : IU2HMessage
    {
        byte TamperingState { get; }
        int UnitSessionSN { get; }
        long DriveId { get; }
        DateTime EventStartTime { get; }
        ILocation StartLocation { get; }
        ILocation EndLocation { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of the v6 U2HMobileTamperingMessageEx: the mobile tampering report plus its max location.
    /// </summary>
    public interface IU2HMobileTamperingMessageEx : IU2HMobileTamperingMessage
    {
        ILocation MaxLocation { get; }
    }

    /// <summary>
    /// Read side of the v6 U2HMobileTripModeMessage.
    /// </summary>
    public interface IU2HMobileTripModeMessage : IU2HMessage
    {
        int UnitSessionSN { get; }
        long TripId { get; }
        byte TripModeType { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of the v6 U2HRestAlertUnitMessage.
    /// </summary>
    public interface IU2HRestAlertUnitMessage : IU2HMessage
    {
        int UnitSessionSN { get; }
        ILocation LocationData { get; }
        short RestAlertLimitInMin { get; }
        short RestAlertGraceInMin { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of the v6 U2HRestPeriodUnitMessage.
    /// </summary>
    public interface IU2HRestPeriodUnitMessage : IU2HMessage
    {
        int UnitSessionSN { get; }
        int PreviousUnitSessionSN { get; }
        ILocation LocationData { get; }
        short RestPeriodPolicyInMin { get; }
        short DriverRestPeriodInMin { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }
}
