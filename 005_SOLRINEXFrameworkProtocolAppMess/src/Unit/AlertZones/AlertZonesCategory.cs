/*
 * Defines the alert zone unit category and its sub-category codes.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.AlertZones
{
    public class AlertZonesCategory : UnitCategory
    {
        public enum AlertZonesSubCategory : int
        {
            NONE,
            /// <summary>
            /// MASK covers the top four bits of a 16-bit code, RANGE_MASK the low twelve.
            /// </summary>
            OCCURRENCE = 0x1000,
            MASK = 0xF000,
            RANGE_MASK = 0x0FFF,
        }

        protected AlertZonesCategory(AlertZonesSubCategory category) : this()
        {
            ConcatenateSubType(category.ToString(), (int)category);
        }

        public AlertZonesCategory() : base(SubCategories.ALERT_ZONE)
        {
        }
    }
}
