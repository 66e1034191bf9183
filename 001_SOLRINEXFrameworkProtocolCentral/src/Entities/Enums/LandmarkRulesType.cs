/*
 * Landmark rule kinds; IgnoreSafetyEvents is 1, so the default value 0 names no member.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums
{
    public enum LandmarkRulesType
    {
        IgnoreSafetyEvents = 1
    }
}
