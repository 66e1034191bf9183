/*
 * Adds an event sub-category under the Unit EVENT category. Sub-category codes use bits 12–15:
 * COMM is 0x1000 and CONTROL is 0x2000, which MASK 0xF000 picks out. RANGE_MASK covers the low 12
 * bits.
 */
using SOLRINEX.Framework.Protocol.App.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events 
{
    public class UnitEventsCategory : UnitCategory
    {
        public enum EventsSubCategory
        {
            NONE        = 0x00000,

            COMM        = (1 << 12),
            CONTROL     = (2 << 12),

            MASK        = (0xf << 12),

            RANGE_MASK  = 0xfff
        }

        /// <summary>
        /// Chains to this() first, which sets up the Unit EVENT category, then appends the name and
        /// value of the sub-category.
        /// </summary>
        protected UnitEventsCategory(EventsSubCategory categoty) : this()
        {
            base.ConcatenateSubType(categoty.ToString(), (int)categoty);
        }

        public UnitEventsCategory() : base(UnitCategory.SubCategories.EVENT)
        {
        }
    }
}
