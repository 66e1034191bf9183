/*
 * Contract for video record button data: session event data with a correlation id, plus a driver
 * key and its type.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.General;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IVideoRecordButtonEventData : ISessionEventData, ICorrelationMessage
    {
        DriverKeyType DriverKeyType { get; set; }
        string DriverKey { get; set; }
    }
}
