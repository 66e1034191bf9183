/*
 * Defines the communication event messages and registers ConnectionStatus as id 0x10 under the
 * COMM events category.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events.Comm
{
    public class EventsCommCategoryMessages
    {
        /// <summary>
        /// Category is declared first because static fields start in textual order and Messages
        /// registers against it.
        /// </summary>
        public readonly static EventsCommCategory Category = new EventsCommCategory();
        public readonly static EventsCommCategoryMessages Messages = new EventsCommCategoryMessages();

        #region The Messages

        public IAppMessageInfo ConnectionStatus
        { get; private set; }

        #endregion

        private EventsCommCategoryMessages()
        {
            initiate();
        }

        private void initiate()
        {
            ConnectionStatus = AppMessagesInfoContainer.Add(Category, (ushort)0x10, @"ConnectionStatus");
        }
    }
}
