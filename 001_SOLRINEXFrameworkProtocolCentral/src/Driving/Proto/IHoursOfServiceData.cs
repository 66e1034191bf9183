using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    /// <summary>
    /// this is hours of service event data interface.
    /// </summary>
    public interface IHoursOfServiceData : IDrivingEvent
    {
        /// <summary>
        /// State and type are read and written together to describe one violation.
        /// </summary>
        HosViolationState ViolationState { get; set; }
        HosViolationType ViolationType { get; set; }
    }
}
