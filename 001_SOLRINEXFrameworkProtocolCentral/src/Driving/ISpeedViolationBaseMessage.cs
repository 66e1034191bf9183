namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    /// <summary>
    /// Base for the speed violation messages (fleet, landmark fleet and posted speed).
    /// </summary>
    public interface ISpeedViolationBaseMessage : IUnsafeEventMessage
    {
    }
}
