/*
 * Lets pooled objects react when they are withdrawn from or deposited into a pool.
 */
namespace SOLRINEX.Framework.Utils
{
    public interface IObjectPoolInstance
    {
        void OnWithdraw();
        void OnDeposit();
    }
}
