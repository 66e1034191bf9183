/*
 * Defines the Unit category and its sub-categories. Sub-category codes use bits 16–19; for example
 * EVENT = 5 << 16 = 0x50000, and MASK 0xF0000 picks out that part. RANGE_MASK covers the low 16
 * bits.
 */
using SOLRINEX.Framework.Protocol.App.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit 
{
    public class UnitCategory : BaseAppMessageCategory
    {
        public enum SubCategories
        {
            NONE         = 0x00000000,

            TRIP         = (0x1 << 16),
            MANEUVER     = (0x2 << 16),
            GPS          = (0x3 << 16),
            TASK         = (0x4 << 16),
            EVENT        = (0x5 << 16),
            ALERT_ZONE   = (0x7 << 16),
            MAINTENANCE  = (0x8 << 16),

            DEBUG        = (0xe << 16),
            MASK         = (0xf << 16),

            RANGE_MASK   = 0xffff
        }

        /// <summary>
        /// Chains to this() for the UNIT category, then adds the name and code of the sub-category
        /// through ConcatenateSubType.
        /// </summary>
        protected UnitCategory(SubCategories categories) : this()
        {
            base.ConcatenateSubType(categories.ToString(), (int)categories);
        }

        internal UnitCategory() : base(AppMessageCategories.UNIT)
        {
        }
    }
}
