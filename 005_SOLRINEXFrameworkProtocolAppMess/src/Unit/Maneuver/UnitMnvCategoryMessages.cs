/*
 * Registers the unit maneuver message when the static Messages field is initialized. Category is
 * declared first, so it is already set by then.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Maneuver
{
    /// <summary>
    /// Registers the unit maneuver messages; each takes its id and name from its ManoeuvreCategory.
    /// </summary>
    public class UnitMnvCategoryMessages
    {
        public readonly static UnitMnvCategory Category = new UnitMnvCategory();
        public readonly static UnitMnvCategoryMessages Messages = new UnitMnvCategoryMessages();

        public IAppMessageInfo OverSpeedLimitEnd
        { get; private set; }

        private UnitMnvCategoryMessages()
        {
            initiate();
        }

        private void initiate()
        {
            // The info is built here from the category and a ManoeuvreCategory value, and it is
            // then passed to the one-argument Add. For that reason, building and registering are
            // two separate steps.
            OverSpeedLimitEnd = new AppUnitManeuverMessageInfo(Category, ManoeuvreCategory.OVER_SPEED_LIMIT_END);
            AppMessagesInfoContainer.Add(OverSpeedLimitEnd);
        }
    }
}
