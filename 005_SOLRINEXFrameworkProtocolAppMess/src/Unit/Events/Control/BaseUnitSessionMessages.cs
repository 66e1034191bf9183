using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events.Control
{
    /// <summary>
    /// A utility class that provides immutable objects representing the messages of the <see cref="EventsCtrlCategory"/> category.
    /// </summary>
    public class EventsCtrlCategoryMessages
    {
        /// <summary>
        /// Private so that the static Messages field below holds the only instance of this class.
        /// </summary>
        private EventsCtrlCategoryMessages()
        {
            // The initiate call is made once, when the static Messages field is created.
            initiate();
        }

        private void initiate()
        {
            DeviceReset = AppMessagesInfoContainer.Add(Category, (ushort)1, @"DeviceReset");
        }

        public IAppMessageInfo DeviceReset
        { get; private set; }

        /// <summary>
        /// The fixed <see cref="EventsCtrlCategory"/> instance.
        /// </summary>
        public static readonly EventsCtrlCategory Category = new EventsCtrlCategory();

        /// <summary>
        /// The fixed <see cref="EventsCtrlCategoryMessages"/> instance.
        /// </summary>
        public static readonly EventsCtrlCategoryMessages Messages = new EventsCtrlCategoryMessages();
    }

    /// <summary>
    /// Represents hierarchical object structure based on <see cref="UnitEventsCategory.EventsSubCategory.CONTROL"/>
    /// unit events sub-category in it's unique-id path.
    /// </summary>
    public class EventsCtrlCategory : UnitEventsCategory
    {
        /// <summary>
        /// Fixes the sub-category to CONTROL, so every instance places CONTROL in its unique-id
        /// path.
        /// </summary>
        public EventsCtrlCategory()
            : base(EventsSubCategory.CONTROL)
        {
        }
    }
}
