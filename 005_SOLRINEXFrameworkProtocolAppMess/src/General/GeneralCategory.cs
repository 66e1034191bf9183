/*
 * Category object that tags messages as General.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.General 
{
    public class GeneralCategory : BaseAppMessageCategory
    {
        internal GeneralCategory() : base(AppMessageCategories.GENERAL)
        {
        }
    }
}
