/*
 * Holds the message descriptors of the alert zone category: one shared instance whose three
 * properties each get their info from AppMessagesInfoContainer.Add with the category, an id (1, 2
 * or 3) and a name.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.AlertZones
{
    public class AlertZoneCategoryMessages
    {
        #region Static & Const

        public static readonly AlertZonesCategory Category = new AlertZonesCategory();
        /// <summary>
        /// Declared after Category because static fields initialize in text order, and this
        /// instance's property initializers read Category.
        /// </summary>
        public static readonly AlertZoneCategoryMessages Messages = new AlertZoneCategoryMessages();

        #endregion

        private AlertZoneCategoryMessages()
        {
        }

        public IAppMessageInfo AlertZoneAlertOccurrence { get; } = AppMessagesInfoContainer.Add(Category, 1, "AlertZoneAlertOccurrence");

        public IAppMessageInfo AlertZoneAlertOccurrenceEx { get; } = AppMessagesInfoContainer.Add(Category, 2, "AlertZoneAlertOccurrenceEx");
        public IAppMessageInfo AlertZoneStatus { get; } = AppMessagesInfoContainer.Add(Category, 3, "AlertZoneStatus");
    }
}
