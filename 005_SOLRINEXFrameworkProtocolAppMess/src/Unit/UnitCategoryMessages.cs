/*
 * Builds the single catalogue of unit messages. Reading its static Messages field registers the
 * two messages of the Unit category itself and, through its instance fields, every sub-category
 * catalogue. Each sub-category field reads that catalogue's own static Messages field, so the
 * sub-category registrations run first.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.AlertZones;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.Events;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.Events.Comm;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.Events.Control;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.Maintenance;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.Maneuver;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.Tasks;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit
{
    /// <summary>
    /// Registers the unit messages that belong to no sub-category, and holds the sub-category
    /// catalogues, so that touching Messages registers every unit message.
    /// </summary>
    public class UnitCategoryMessages
    {
        /// <summary>
        /// Category is declared before Messages, so it is already set when the constructor calls
        /// initiate.
        /// </summary>
        public readonly static UnitCategory Category = new UnitCategory();
        public readonly static UnitCategoryMessages Messages = new UnitCategoryMessages();

        /// <summary>
        /// Instance field initializers run before the constructor body, so all eight sub-category
        /// catalogues are registered before initiate adds the two Unit messages.
        /// </summary>
        public readonly UnitGPSCategoryMessages GPS = UnitGPSCategoryMessages.Messages;
        public readonly UnitMnvCategoryMessages Maneuver = UnitMnvCategoryMessages.Messages;
        public readonly UnitTasksCategoryMessages Tasks = UnitTasksCategoryMessages.Messages;
        public readonly UnitEventsCategoryMessages Events = UnitEventsCategoryMessages.Messages;
        public readonly EventsCommCategoryMessages EventsComm = EventsCommCategoryMessages.Messages;
        public readonly EventsCtrlCategoryMessages EventsCtrl = EventsCtrlCategoryMessages.Messages;
        public readonly AlertZoneCategoryMessages AlertZones = AlertZoneCategoryMessages.Messages;
        public readonly MaintenanceCategoryMessages Maintenance = MaintenanceCategoryMessages.Messages;

        public IAppMessageInfo BeaconBattery
        { get; private set; }
        public IAppMessageInfo MobileTampering
        { get; private set; }

        private UnitCategoryMessages()
        {
            initiate();
        }

        private void initiate()
        {
            // Identifiers must be unique within the Unit category itself.
            BeaconBattery = AppMessagesInfoContainer.Add(Category, (ushort)1, @"BeaconBattery");
            // Identifiers 1 and 2 are also taken by ApprovalStatus and Backing in the events
            // catalogue, but under a different category.
            MobileTampering = AppMessagesInfoContainer.Add(Category, (ushort)2, @"MobileTampering");
        }
    }
}
