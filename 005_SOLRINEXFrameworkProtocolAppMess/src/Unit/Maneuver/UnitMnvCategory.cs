/*
 * Places unit messages under the maneuver subcategory through the base constructor.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Maneuver
{
	public class UnitMnvCategory : UnitCategory
	{
		public UnitMnvCategory()
			: base(SubCategories.MANEUVER)
		{
		}
	}
}
