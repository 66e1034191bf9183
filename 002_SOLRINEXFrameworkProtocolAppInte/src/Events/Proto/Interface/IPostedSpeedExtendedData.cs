/*
 * Uses the new modifier so that, within this interface, Severity is typed as ManoeuvreSeverity.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    public interface IPostedSpeedExtendedData : IPostedSpeedData
    {
        new ManoeuvreSeverity Severity { get; }
    }
}
