/*
 * Defines the unit maintenance category by passing the MAINTENANCE subcategory to the UnitCategory
 * base, and it adds no members of its own.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maintenance;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Maintenance
{
    public class MaintenanceCategory : UnitCategory
    {
        public MaintenanceCategory()
            : base(SubCategories.MAINTENANCE)
        {

        }
    }
}
