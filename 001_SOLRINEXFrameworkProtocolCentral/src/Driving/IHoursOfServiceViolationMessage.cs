/*
 * Driving message contract that carries hours-of-service violation data through one read-only
 * property.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IHoursOfServiceViolationMessage : IDrivingMessage
    {
        IHoursOfServiceData HoursOfServiceData { get; }
    }
}
