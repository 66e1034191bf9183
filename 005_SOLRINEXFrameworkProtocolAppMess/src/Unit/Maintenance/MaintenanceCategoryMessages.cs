/*
 * Registers the single maintenance message under its category when the static Messages field is
 * initialized. Category is declared first, so it is already set by then.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Maintenance
{
    /// <summary>
    /// Registers the unit maintenance messages.
    /// </summary>
    public class MaintenanceCategoryMessages
    {
        public readonly static MaintenanceCategory Category = new MaintenanceCategory();
        public readonly static MaintenanceCategoryMessages Messages = new MaintenanceCategoryMessages();

        public IAppMessageInfo MobileMonitoring
        { get; private set; }

        private MaintenanceCategoryMessages()
        {
            initiate();
        }

        private void initiate()
        {
            // The info Add returns is kept in MobileMonitoring.
            MobileMonitoring = AppMessagesInfoContainer.Add(Category, (ushort)1, @"MobileMonitoring");
        }
    }
}
