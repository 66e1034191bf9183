/*
 * Defines the Service messages and registers Status as id 1 under this category.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Service
{
    public class ServiceCategoryMessages
    {
        /// <summary>
        /// Must stay above Messages, because static fields start in textual order and the
        /// registration reads Category.
        /// </summary>
        public readonly static ServiceCategory Category = new ServiceCategory();
        public readonly static ServiceCategoryMessages Messages = new ServiceCategoryMessages();

        public IAppMessageInfo Status
        { get; private set; }

        private ServiceCategoryMessages()
        {
            initiate();
        }

        private void initiate()
        {
            Status = AppMessagesInfoContainer.Add(Category, (ushort)1, @"Status");
        }
    }
}
