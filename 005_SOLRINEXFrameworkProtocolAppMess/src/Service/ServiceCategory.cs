/*
 * Category object that tags messages as Service.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Service
{
    public class ServiceCategory : BaseAppMessageCategory
    {
        internal ServiceCategory() : base(AppMessageCategories.SERVICE)
        {
        }
    }
}
