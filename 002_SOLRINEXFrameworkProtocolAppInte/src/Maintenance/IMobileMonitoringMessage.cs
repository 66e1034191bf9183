/*
 * Unit message carrying the app version as text, a 16-bit build number, byte codes for the
 * operating system, user mode, user type and monitor type, and monitoring data as a string.
 */
using System;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maintenance
{
    public interface IMobileMonitoringMessage : IUnitMessage
    {
        string AppVersion { get; }
        Int16 BuildNumber { get; }
        byte OperatingSystem { get; }
        byte UserMode { get; }
        byte UserType { get; }
        byte MonitorType { get; }
        string MonitoringData { get; }
    }
}
