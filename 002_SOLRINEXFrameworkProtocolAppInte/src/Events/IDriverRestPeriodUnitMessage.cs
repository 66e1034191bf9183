using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Compares the configured rest policy with the rest the driver actually took, both in minutes.
    /// </summary>
    public interface IDriverRestPeriodUnitMessage : IUnitTripMessage, ILocationMessage
    {
        IGPSInfo GPS { get; }
        /// <summary>
        /// A short holds at most 32767 minutes.
        /// </summary>
        short RestPeriodPolicyInMin { get; }
        short DriverRestPeriodInMin { get; }
        /// <summary>
        /// The unit session serial number in the current unit that the event occurred
        /// </summary>
        int PreviousUnitSessionSN { get; }
    }
}
