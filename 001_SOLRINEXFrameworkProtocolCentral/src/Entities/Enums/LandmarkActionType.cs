/*
 * Landmark action kinds with explicit values; None is zero, the default.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums
{
    public enum LandmarkActionType
    {
        None = 0,
        In = 1,
        Out = 2,
        Entering = 3,
        Exiting = 4
    }
}
