using System;
using System.Collections.Generic;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U
{
    /// <summary>
    /// Read side of H2U3DCalibStartMessage.
    /// </summary>
    public interface IH2U3DCalibStartMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2UAckMessage.
    /// </summary>
    public interface IH2UAckMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2UBurnImageMessage.
    /// </summary>
    public interface IH2UBurnImageMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2UCalibUnitMessage.
    /// </summary>
    public interface IH2UCalibUnitMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2UDisplayTestMessage.
    /// </summary>
    public interface IH2UDisplayTestMessage : IBaseUnitMessage
    {
        byte LightsTestByte { get; }
    }

    /// <summary>
    /// Read side of H2UEndFactoryMessage.
    /// </summary>
    public interface IH2UEndFactoryMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2UEraseFlashMessage.
    /// </summary>
    public interface IH2UEraseFlashMessage : IBaseUnitMessage
    {
        byte SectorNumber { get; }
    }

    /// <summary>
    /// Read side of H2UFlashUnitMessage.
    /// </summary>
    public interface IH2UFlashUnitMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2UInitDownloadMessage.
    /// </summary>
    public interface IH2UInitDownloadMessage : IBaseUnitMessage
    {
        int TargetUnitId { get; }
        string HostName { get; }
        ushort HostPort { get; }
        string User { get; }
        string HostPath { get; }
    }

    /// <summary>
    /// Read side of H2UNakMessage.
    /// </summary>
    public interface IH2UNakMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2UPanicButtonAckMessage.
    /// </summary>
    public interface IH2UPanicButtonAckMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2UPrepare2RUPMessage.
    /// </summary>
    public interface IH2UPrepare2RUPMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2UPrepareWriteDriverKeyDBMessage.
    /// </summary>
    public interface IH2UPrepareWriteDriverKeyDBMessage : IBaseUnitMessage
    {
        ushort DBVersion { get; }
        byte DBChecksum { get; }
        bool OverrideCurrentDB { get; }
    }

    /// <summary>
    /// Read side of H2UPrepareWriteLandmarkAlertDBMessage.
    /// </summary>
    public interface IH2UPrepareWriteLandmarkAlertDBMessage : IBaseUnitMessage
    {
        ushort DBVersion { get; }
        byte DBChecksum { get; }
        bool OverrideCurrentDB { get; }
    }

    /// <summary>
    /// Read side of H2UPrepareWriteProfileMessage.
    /// </summary>
    public interface IH2UPrepareWriteProfileMessage : IBaseUnitMessage
    {
        ushort ProfileVersion { get; }
        byte TreeCS { get; }
        bool Override { get; }
    }

    /// <summary>
    /// Read side of H2UReadMessage.
    /// </summary>
    public interface IH2UReadMessage : IBaseUnitMessage
    {
        int StartAddress { get; }
        Int16 ByteCount { get; }
    }

    /// <summary>
    /// Read side of H2UReadUnitParameterMessage.
    /// </summary>
    public interface IH2UReadUnitParameterMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2URegisterUnitIMEIAckMessage.
    /// </summary>
    public interface IH2URegisterUnitIMEIAckMessage : IBaseUnitMessage
    {
        int TargetUnitId { get; }
        byte[] IMEIHashCode { get; }
        int AssignedUnitId { get; }
    }

    /// <summary>
    /// Read side of H2UResetBufferMessage.
    /// </summary>
    public interface IH2UResetBufferMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2USetRTCMessage.
    /// </summary>
    public interface IH2USetRTCMessage : IBaseUnitMessage
    {
        DateTime TimeStamp { get; }
    }

    /// <summary>
    /// Read side of H2USetToFactoryMessage.
    /// </summary>
    public interface IH2USetToFactoryMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2USvrStatusMessage.
    /// </summary>
    public interface IH2USvrStatusMessage : IBaseUnitMessage
    {
        byte DriverStatus { get; }
    }

    /// <summary>
    /// Read side of H2UTreeCSMessage.
    /// </summary>
    public interface IH2UTreeCSMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2UVSPMessage.
    /// </summary>
    public interface IH2UVSPMessage : IBaseUnitMessage
    {
        uint TargetUnitId { get; }
        UInt16 Version { get; }
        Int32 CRC32 { get; }
        byte[] Data { get; }
    }

    /// <summary>
    /// Read side of H2UWdtResetMessage.
    /// </summary>
    public interface IH2UWdtResetMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2UWriteMessage.
    /// </summary>
    public interface IH2UWriteMessage : IBaseUnitMessage
    {
        int StartAddress { get; }
        byte CommitParams { get; }
        byte[] Data { get; }
    }

    /// <summary>
    /// Read side of H2UWriteUnitParameterMessage.
    /// </summary>
    public interface IH2UWriteUnitParameterMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of H2UWtdResetMessage.
    /// </summary>
    public interface IH2UWtdResetMessage : IBaseUnitMessage
    {
    }
}
