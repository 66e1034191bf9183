/*
 * Declares the read-only contracts of unit-to-host messages, one interface per message kind. Each
 * extends IU2HMessage and exposes only getters, so callers can read a parsed message without
 * naming a versioned class. Seven interfaces add no members and serve as plain types: battery,
 * power, reconnect, flash and RTC. Related kinds repeat members instead of sharing a base. Most
 * carry UnitSessionSN, TimeStamp and IsValidTimeStamp, and give a position either as ILocation
 * objects or as raw int coordinates with speed and heading. Adding a member to any interface
 * obliges every class that implements it to supply it.
 */
using System;
using System.Collections.Generic;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    /// <summary>
    /// Read side of U2HAggregatedGPSMessage.
    /// </summary>
    public interface IU2HAggregatedGPSMessage : IU2HMessage
    {
        /// <summary>
        /// The session number is an int here and in every interface below, while
        /// U2HSessionStatisticsMessage.SSN is a ushort.
        /// </summary>
        int UnitSessionSN { get; }
        byte AggregatedLonLGD { get; }
        byte AggregatedLatLGD { get; }
        IAnchorLocation AnchorLocationData { get; }
        /// <summary>
        /// Exposes both the AggregatedRawData bytes and the ToAggregatedLocations array of
        /// ISLocation. The anchor is an IAnchorLocation, which is an ISLocation with a Distance
        /// added.
        /// </summary>
        byte[] AggregatedRawData { get; }
        DateTime TimeStamp { get; }
        ISLocation[] ToAggregatedLocations { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HAlertZoneAlertExMessage.
    /// </summary>
    public interface IU2HAlertZoneAlertExMessage : IU2HMessage
    {
        /// <summary>
        /// Int32, UInt16, Byte and Boolean are the same types as int, ushort, byte and bool, so
        /// this spelling changes nothing for implementers.
        /// </summary>
        Int32 UnitSessionSN { get; }
        UInt16 ZoneId { get; }
        Byte AlertGroup { get; }
        /// <summary>
        /// The Ex form is the plain alert plus ZoneHeading, ZoneRadius and DistanceToCenter.
        /// </summary>
        UInt16 ZoneHeading { get; }
        UInt16 ZoneRadius { get; }
        UInt16 DistanceToCenter { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        Boolean IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HAlertZoneAlertExV2Message.
    /// </summary>
    public interface IU2HAlertZoneAlertExV2Message : IU2HMessage
    {
        Int32 UnitSessionSN { get; }
        UInt16 ZoneId { get; }
        Byte AlertGroup { get; }
        /// <summary>
        /// ExV2 is the Ex form with DBVersion added, the same member the V2 form adds to the plain
        /// alert.
        /// </summary>
        UInt16 DBVersion { get; }
        UInt16 ZoneHeading { get; }
        UInt16 ZoneRadius { get; }
        UInt16 DistanceToCenter { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        Boolean IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HAlertZoneAlertMessage.
    /// </summary>
    public interface IU2HAlertZoneAlertMessage : IU2HMessage
    {
        /// <summary>
        /// The plain alert has a zone, an alert group and one Location; the V2, Ex and ExV2 forms
        /// above build on these members.
        /// </summary>
        int UnitSessionSN { get; }
        ushort ZoneId { get; }
        byte AlertGroup { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HAlertZoneAlertV2Message.
    /// </summary>
    public interface IU2HAlertZoneAlertV2Message : IU2HMessage
    {
        int UnitSessionSN { get; }
        ushort ZoneId { get; }
        byte AlertGroup { get; }
        ushort DBVersion { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HAlertZoneStatusMessage.
    /// </summary>
    public interface IU2HAlertZoneStatusMessage : IU2HMessage
    {
        int UnitSessionSN { get; }
        /// <summary>
        /// The status form carries SystemActive and SystemStatusBitmap as bytes, with no zone
        /// members.
        /// </summary>
        byte SystemActive { get; }
        byte SystemStatusBitmap { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HBackingEndMessage.
    /// </summary>
    public interface IU2HBackingEndMessage : IU2HMessage
    {
        Byte Source { get; }
        /// <summary>
        /// BackingEnd reports one Location and a MaxSpeed, while IU2HBackingMessage below carries
        /// start, max and end locations and no speed.
        /// </summary>
        UInt16 MaxSpeed { get; }
        Int32 UnitSessionSN { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HBackingMessage.
    /// </summary>
    public interface IU2HBackingMessage : IU2HMessage
    {
        byte Source { get; }
        Int32 UnitSessionSN { get; }
        /// <summary>
        /// TimeParked appears in Backing and BackingStart but not in BackingEnd.
        /// </summary>
        ushort TimeParked { get; }
        ILocation Location { get; }
        ILocation StartLocation { get; }
        ILocation MaxLocation { get; }
        ILocation EndLocation { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HBackingStartMessage.
    /// </summary>
    public interface IU2HBackingStartMessage : IU2HMessage
    {
        byte Source { get; }
        Int32 UnitSessionSN { get; }
        ushort TimeParked { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HBatteryUnder25Message.
    /// </summary>
    public interface IU2HBatteryUnder25Message : IU2HMessage
    {
    }

    /// <summary>
    /// Read side of U2HBatteryUnder4Message.
    /// </summary>
    public interface IU2HBatteryUnder4Message : IU2HMessage
    {
    }

    /// <summary>
    /// Read side of U2HBinaryGPSMessage.
    /// </summary>
    public interface IU2HBinaryGPSMessage : IU2HMessage
    {
        int UnitSessionSN { get; }
        /// <summary>
        /// Coordinates are raw int values rather than the double Latitude and Longitude of
        /// ILocation, so callers convert them themselves. Speed is a ushort and Heading a short.
        /// </summary>
        int Latitude { get; }
        int Longitude { get; }
        ushort Speed { get; }
        short Heading { get; }
        /// <summary>
        /// GPSRMC is a string alongside the numeric position members.
        /// </summary>
        string GPSRMC { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HBinaryGpsExMessage.
    /// </summary>
    public interface IU2HBinaryGpsExMessage : IU2HMessage
    {
        int UnitSessionSN { get; }
        int Latitude { get; }
        int Longitude { get; }
        UInt16 Speed { get; }
        Int16 Heading { get; }
        /// <summary>
        /// The Ex form adds Distance, NumGpsSats and GpsHdop to the members of
        /// IU2HBinaryGPSMessage. GpsHdop is a byte, not the double Hdop of ILocation.
        /// </summary>
        UInt16 Distance { get; }
        byte NumGpsSats { get; }
        byte GpsHdop { get; }
        string GPSRMC { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HCalibAckMessage.
    /// </summary>
    public interface IU2HCalibAckMessage : IU2HMessage
    {
        /// <summary>
        /// Three signed short biases, with no session number or location.
        /// </summary>
        short XBias { get; }
        short YBias { get; }
        short ZBias { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HCollisionDetectionData1Message.
    /// </summary>
    public interface IU2HCollisionDetectionData1Message : IU2HMessage
    {
        int UnitSessionSN { get; }
        /// <summary>
        /// Member order inside an interface has no effect, so IsValidTimeStamp coming before
        /// TimeStamp here does not change implementers.
        /// </summary>
        bool IsValidTimeStamp { get; }
        DateTime TimeStamp { get; }
        ushort EventSerialNumber { get; }
        byte IntAccSamplingRate { get; }
        short IntAccGravityX { get; }
        short IntAccGravityY { get; }
        short IntAccGravityZ { get; }
        /// <summary>
        /// The interface fixes no length for SpeedsBeforeEvent. Its elements and Speed are bytes,
        /// so each ranges from 0 to 255.
        /// </summary>
        byte[] SpeedsBeforeEvent { get; }
        byte Speed { get; }
    }

    /// <summary>
    /// Read side of U2HDisconnectPowerMessage.
    /// </summary>
    public interface IU2HDisconnectPowerMessage : IU2HMessage
    {
    }

    /// <summary>
    /// Read side of U2HECMDataMessage.
    /// </summary>
    public interface IU2HECMDataMessage : IU2HMessage
    {
        /// <summary>
        /// Exposes both a string-keyed dictionary and a raw string. EcmData values are typed only
        /// as object, so readers must cast them.
        /// </summary>
        IDictionary<string, object> EcmData { get; }
        string EcmRawData { get; }
        int UnitSessionSN { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HECMIgnitionMessage.
    /// </summary>
    public interface IU2HECMIgnitionMessage : IU2HMessage
    {
        /// <summary>
        /// ECM ignition adds Source, IgnitionStatus and a uint PowerSample to the members of
        /// IU2HECMDataMessage.
        /// </summary>
        IDictionary<string, object> EcmData { get; }
        string EcmRawData { get; }
        int UnitSessionSN { get; }
        byte Source { get; }
        byte IgnitionStatus { get; }
        uint PowerSample { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HEndInstallationExMessage.
    /// </summary>
    public interface IU2HEndInstallationExMessage : IU2HMessage
    {
        /// <summary>
        /// The first seven members match IU2HUnitHealthMessage in name and type; Status and the
        /// three bool flags are extra.
        /// </summary>
        short CalibX { get; }
        short CalibY { get; }
        short Voltage { get; }
        short VoltageAvg { get; }
        byte CSQ { get; }
        byte NumGpsSats { get; }
        byte GpsHdop { get; }
        byte Status { get; }
        bool CalibrationButtonPressed { get; }
        bool FixedOnSatellite { get; }
        bool AckFromServer { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HGetRTCMessage.
    /// </summary>
    public interface IU2HGetRTCMessage : IU2HMessage
    {
    }

    /// <summary>
    /// Read side of U2HLiveIdlingEventMessage.
    /// </summary>
    public interface IU2HLiveIdlingEventMessage : IU2HMessage
    {
        byte LiveIdlingStatus { get; }
        ushort EventDuration { get; }
        /// <summary>
        /// The event form adds LiveIdlingStatus and Location to the members of
        /// IU2HLiveIdlingStatusMessage.
        /// </summary>
        ushort IdlingSerialNumber { get; }
        ILocation Location { get; }
        int UnitSessionSN { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HLiveIdlingStatusMessage.
    /// </summary>
    public interface IU2HLiveIdlingStatusMessage : IU2HMessage
    {
        ushort EventDuration { get; }
        ushort IdlingSerialNumber { get; }
        int UnitSessionSN { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HLogDebugMessage.
    /// </summary>
    public interface IU2HLogDebugMessage : IU2HMessage
    {
        /// <summary>
        /// Debug text with a time stamp but no session number.
        /// </summary>
        string LogDebugData { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HMEForwardCollisionMessage.
    /// </summary>
    public interface IU2HMEForwardCollisionMessage : IU2HMessage
    {
        byte MESpeed { get; }
        /// <summary>
        /// MEDeviceNumber and MELowVisibility recur in all five ME interfaces, and each interface
        /// keeps its own copy.
        /// </summary>
        byte MEDeviceNumber { get; }
        byte MELowVisibility { get; }
        int UnitSessionSN { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HMEHeadwayMessage.
    /// </summary>
    public interface IU2HMEHeadwayMessage : IU2HMessage
    {
        byte Severity { get; }
        byte HeadwayMin { get; }
        /// <summary>
        /// HeadwayAvg is a short and HeadwayMin a byte. With StartLocation, EndLocation and
        /// Location, the headway event carries three positions.
        /// </summary>
        short HeadwayAvg { get; }
        ushort EventDuration { get; }
        byte SpeedAvg { get; }
        byte MEDeviceNumber { get; }
        byte MELowVisibility { get; }
        int UnitSessionSN { get; }
        ILocation StartLocation { get; }
        ILocation EndLocation { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HMELaneDepartureMessage.
    /// </summary>
    public interface IU2HMELaneDepartureMessage : IU2HMessage
    {
        byte MERightLeft { get; }
        byte MESpeed { get; }
        byte MEDeviceNumber { get; }
        byte MELowVisibility { get; }
        int UnitSessionSN { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HMEPedestrianCollisionMessage.
    /// </summary>
    public interface IU2HMEPedestrianCollisionMessage : IU2HMessage
    {
        Byte MESpeed { get; }
        Byte MEDeviceNumber { get; }
        Byte MELowVisibility { get; }
        Int32 UnitSessionSN { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        Boolean IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HMETamperingMessage.
    /// </summary>
    public interface IU2HMETamperingMessage : IU2HMessage
    {
        /// <summary>
        /// MEStatus takes the place of the MESpeed found in the forward, lane and pedestrian
        /// interfaces.
        /// </summary>
        Byte MEStatus { get; }
        Byte MEDeviceNumber { get; }
        Byte MELowVisibility { get; }
        Int32 UnitSessionSN { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        Boolean IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HNoSeatbeltEndMessage.
    /// </summary>
    public interface IU2HNoSeatbeltEndMessage : IU2HMessage
    {
        Byte Source { get; }
        UInt16 MaxSpeed { get; }
        /// <summary>
        /// The end form carries MaxSpeed and EndSpeed with one Location. IU2HNoSeatbeltMessage
        /// below has start, max and end locations and no speeds.
        /// </summary>
        UInt16 EndSpeed { get; }
        Int32 UnitSessionSN { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HNoSeatbeltMessage.
    /// </summary>
    public interface IU2HNoSeatbeltMessage : IU2HMessage
    {
        byte Source { get; }
        int UnitSessionSN { get; }
        ILocation StartLocation { get; }
        ILocation MaxLocation { get; }
        ILocation EndLocation { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HNoSeatbeltStartMessage.
    /// </summary>
    public interface IU2HNoSeatbeltStartMessage : IU2HMessage
    {
        /// <summary>
        /// The start form has Source and a single Location.
        /// </summary>
        byte Source { get; }
        int UnitSessionSN { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HPanicButtonMessage.
    /// </summary>
    public interface IU2HPanicButtonMessage : IU2HMessage
    {
        int UnitSessionSN { get; }
        /// <summary>
        /// Unlike most event interfaces here, the panic button has no IsValidTimeStamp, so a reader
        /// cannot check the stamp through this interface. Its position is given as raw int
        /// coordinates.
        /// </summary>
        byte PanicButtonMessageType { get; }
        ushort ButtonPressDuration { get; }
        byte DriverKeyType { get; }
        byte[] DriverKey { get; }
        int Latitude { get; }
        int Longitude { get; }
        ushort Speed { get; }
        short Heading { get; }
        DateTime TimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HPostedSpeedEventMessage.
    /// </summary>
    public interface IU2HPostedSpeedEventMessage : IU2HMessage
    {
        /// <summary>
        /// SpeedLimit and SpeedLimitType are bytes, so this member cannot express a limit above
        /// 255.
        /// </summary>
        byte SpeedLimit { get; }
        int UnitSessionSN { get; }
        byte SpeedLimitType { get; }
        ILocation Location { get; }
        ILocation StartLocation { get; }
        ILocation MaxLocation { get; }
        ILocation EndLocation { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HPostedSpeedExtendedEventMessage.
    /// </summary>
    public interface IU2HPostedSpeedExtendedEventMessage : IU2HMessage
    {
        /// <summary>
        /// Compared with IU2HPostedSpeedEventMessage, the extended form drops Location and
        /// IsValidTimeStamp and adds EventType.
        /// </summary>
        byte SpeedLimit { get; }
        int UnitSessionSN { get; }
        byte SpeedLimitType { get; }
        ILocation StartLocation { get; }
        ILocation MaxLocation { get; }
        ILocation EndLocation { get; }
        DateTime TimeStamp { get; }
        byte EventType { get; }
    }

    /// <summary>
    /// Read side of U2HRFNetDiagnosticsMessage.
    /// </summary>
    public interface IU2HRFNetDiagnosticsMessage : IU2HMessage
    {
        /// <summary>
        /// RF diagnostics and node health are both plain strings with a Location.
        /// </summary>
        string RFNetDiag { get; }
        int UnitSessionSN { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HRFNodeHealthMessage.
    /// </summary>
    public interface IU2HRFNodeHealthMessage : IU2HMessage
    {
        string RFNodeHealth { get; }
        int UnitSessionSN { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HReadyToFlashMessage.
    /// </summary>
    public interface IU2HReadyToFlashMessage : IU2HMessage
    {
    }

    /// <summary>
    /// Read side of U2HRealTimeGPSMessage.
    /// </summary>
    public interface IU2HRealTimeGPSMessage : IU2HMessage
    {
        int UnitSessionSN { get; }
        int Latitude { get; }
        int Longitude { get; }
        /// <summary>
        /// Speed is a byte here, 0 to 255, while the binary GPS interfaces use ushort.
        /// </summary>
        byte Speed { get; }
        Int16 Heading { get; }
        string GPSRMC { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HReconnectMessage.
    /// </summary>
    public interface IU2HReconnectMessage : IU2HMessage
    {
    }

    /// <summary>
    /// Read side of U2HReconnectPowerMessage.
    /// </summary>
    public interface IU2HReconnectPowerMessage : IU2HMessage
    {
    }

    /// <summary>
    /// Read side of U2HTreeNodeMessage.
    /// </summary>
    public interface IU2HTreeNodeMessage : IU2HMessage
    {
        /// <summary>
        /// Has no time stamp or session number, only a short tree node and two event bytes.
        /// </summary>
        short TreeNode { get; }
        byte MnvXEvent { get; }
        byte MnvYEvent { get; }
    }

    /// <summary>
    /// Read side of U2HTripEndMessage.
    /// </summary>
    public interface IU2HTripEndMessage : IU2HMessage
    {
        String EcmRawData { get; }
        Int32 UnitSessionSN { get; }
        Byte Source { get; }
        /// <summary>
        /// VarAccX through MaxSpeed match the U2HSessionStatisticsMessage getters in name and type;
        /// for example, XNegAcc is Int16 and AccSampleRate is UInt32 in both. The trip end adds
        /// Source, ValidGpsSampleCount and three locations.
        /// </summary>
        UInt16 VarAccX { get; }
        Int16 XNegAcc { get; }
        UInt16 PercentTimeInEcoSpeed { get; }
        UInt16 PercentTimeInXNegAcc { get; }
        UInt32 AccSampleRate { get; }
        UInt16 AvgSpeed { get; }
        UInt16 VarSpeed { get; }
        UInt16 MaxSpeed { get; }
        UInt16 ValidGpsSampleCount { get; }
        ILocation Location { get; }
        ILocation StartLocation { get; }
        ILocation EndLocation { get; }
        DateTime TimeStamp { get; }
        Boolean IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HTripHealthMessage.
    /// </summary>
    public interface IU2HTripHealthMessage : IU2HMessage
    {
        /// <summary>
        /// Trip health is a single string, and this interface sets no format for it.
        /// </summary>
        string TripHealthData { get; }
        int UnitSessionSN { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HTripStartMessage.
    /// </summary>
    public interface IU2HTripStartMessage : IU2HMessage
    {
        /// <summary>
        /// TripStart has the ECM members of IU2HECMDataMessage plus Source.
        /// </summary>
        IDictionary<string, object> EcmData { get; }
        string EcmRawData { get; }
        int UnitSessionSN { get; }
        byte Source { get; }
        ILocation Location { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HUnitHealthMessage.
    /// </summary>
    public interface IU2HUnitHealthMessage : IU2HMessage
    {
        /// <summary>
        /// Four signed calibration and voltage values come first, then CSQ and the two GPS bytes.
        /// IU2HVoltageCalibDebugMessage has only the first four.
        /// </summary>
        short CalibX { get; }
        short CalibY { get; }
        short Voltage { get; }
        short VoltageAvg { get; }
        byte CSQ { get; }
        byte NumGpsSats { get; }
        byte GpsHdop { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HCollisionDetectionData1Message.
    /// </summary>
    public interface IU2HUnitSessionMessage : IU2HMessage
    {
        /// <summary>
        /// This is the only interface here with UnitSessionSN alone. None of the interfaces in this
        /// file derives from it; each declares its own UnitSessionSN instead.
        /// </summary>
        int UnitSessionSN { get; }
    }

    /// <summary>
    /// Read side of U2HVideoRecordButtonMessage.
    /// </summary>
    public interface IU2HVideoRecordButtonMessage : IU2HMessage
    {
        int UnitSessionSN { get; }
        /// <summary>
        /// Has the same driver key and raw position members as IU2HPanicButtonMessage, minus its
        /// message type and press duration, and likewise no IsValidTimeStamp.
        /// </summary>
        byte DriverKeyType { get; }
        byte[] DriverKey { get; }
        int Latitude { get; }
        int Longitude { get; }
        ushort Speed { get; }
        short Heading { get; }
        DateTime TimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HVoltageCalibDebugMessage.
    /// </summary>
    public interface IU2HVoltageCalibDebugMessage : IU2HMessage
    {
        short CalibX { get; }
        short CalibY { get; }
        short Voltage { get; }
        short VoltageAvg { get; }
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    /// <summary>
    /// Read side of U2HWrongDriverKeyReportMessage.
    /// </summary>
    public interface IU2HWrongDriverKeyReport : IU2HMessage
    {
        int UnitSessionSN { get; }
        /// <summary>
        /// The wrong key is given both as the WrongDriverKeyCode string and as the WrongDriverKey
        /// bytes, with DriversDbVersion as a ushort. The position uses raw int coordinates, as in
        /// the panic button.
        /// </summary>
        ushort DriversDbVersion { get; }
        string WrongDriverKeyCode { get; }
        byte WrongDriverKeyDeviceType { get; }
        byte[] WrongDriverKey { get; }
        int Latitude { get; }
        int Longitude { get; }
        ushort Speed { get; }
        short Heading { get; }
        DateTime TimeStamp { get; }
        /// <summary>
        /// Unlike the panic and video button interfaces, this report does keep IsValidTimeStamp.
        /// </summary>
        bool IsValidTimeStamp { get; }
    }
}
