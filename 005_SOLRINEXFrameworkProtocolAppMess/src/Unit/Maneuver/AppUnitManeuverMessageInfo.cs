/*
 * Creates message info for a manoeuvre message, using the manoeuvre category's numeric value as
 * message id and its ToString text as message name.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver;
using SOLRINEX.Framework.Protocol.App.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Maneuver
{
    public class AppUnitManeuverMessageInfo : AppMessageInfo
    {
        public AppUnitManeuverMessageInfo(BaseAppMessageCategory category, ManoeuvreCategory mvrCategory)
            : base(category, (ushort)mvrCategory, mvrCategory.ToString())
        {
            // Kept so callers can recover the manoeuvre category without converting the id back.
            Categoty = mvrCategory;
        }

        public ManoeuvreCategory Categoty { get; private set; }
    }
}
