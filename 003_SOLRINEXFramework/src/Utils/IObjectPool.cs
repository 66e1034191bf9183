/*
 * Specifies a pool that takes in IObjectPoolInstance objects through Deposit and hands them out
 * through Withdraw.
 */
namespace SOLRINEX.Framework.Utils
{
    public interface IObjectPool
    {
        bool Deposit(ref IObjectPoolInstance obj);
        IObjectPoolInstance Withdraw();
        void Clear();
        int Count { get; }
        int MaxCount { get; set; }
    }
}
