/*
 * Supplies a subscription text and numeric id; every IBaseMessage inherits both.
 */
namespace SOLRINEX.Framework.Protocol.Base.Interface.Message
{
    public interface ISubscribelMessage
    {
        string GetSubscriptionText();
        int GetSubscriptionId();
    }
}
