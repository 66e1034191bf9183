/*
 * Defines the unit activity category by passing SubCategories.ACTIVITY to UnitCategory.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Activity
{
    public class ActivityCategory : UnitCategory
    {
        #region Constructors

        public ActivityCategory() : base(SubCategories.ACTIVITY)
        {}

        #endregion
    }
}
