/*
 * Unit session message that reports a driver key code as a string. It also carries the key type,
 * the drivers database version as an unsigned 16-bit number, a GPS fix and a correlation id.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Service;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    public interface IWrongDriverKeyMessage : IUnitSessionMessage, ILocationMessage, ICorrelationMessage
    {
        IGPSInfo GPS { get; }
        UInt16 DriversDbVersion { get; }
        DriverKeyType DriverKeyType { get; }
        string WrongDriverKeyCode { get; }
    }
}
