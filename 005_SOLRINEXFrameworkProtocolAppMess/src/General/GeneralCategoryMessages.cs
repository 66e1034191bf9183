/*
 * Defines the General messages and registers each one with AppMessagesInfoContainer under this
 * category: Raw as id 1 and Bulk as id 2.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.General 
{
    public class GeneralCategoryMessages
    {
        /// <summary>
        /// Static fields start in textual order, so Category must stay above Messages, which
        /// registers against it.
        /// </summary>
        public readonly static GeneralCategory Category = new GeneralCategory();
        public readonly static GeneralCategoryMessages Messages = new GeneralCategoryMessages();

        public IAppMessageInfo Raw
        { get; private set; }
        public IAppMessageInfo Bulk
        { get; private set; }

        private GeneralCategoryMessages()
        {
            initiate();
        }

        private void initiate()
        {
            Raw = AppMessagesInfoContainer.Add(Category, (ushort)1, @"Raw");
            Bulk = AppMessagesInfoContainer.Add(Category, (ushort)2, @"Bulk");
        }
    }
}
