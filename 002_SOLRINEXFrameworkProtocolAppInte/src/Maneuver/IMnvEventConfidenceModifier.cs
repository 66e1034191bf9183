/*
 * Exposes a single event confidence value as a signed 16-bit number.
 */
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver
{
    public interface IMnvEventConfidenceModifier
    {
        short EventConfidence { get; }
    }
}
