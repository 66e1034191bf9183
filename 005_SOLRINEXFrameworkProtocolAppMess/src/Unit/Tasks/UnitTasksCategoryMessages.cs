using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Tasks
{
    /// <summary>
    /// Registers the unit task messages.
    /// </summary>
    public class UnitTasksCategoryMessages
    {
        public readonly static UnitTasksCategory Category = new UnitTasksCategory();
        public readonly static UnitTasksCategoryMessages Messages = new UnitTasksCategoryMessages();

        public IAppMessageInfo CancleTask
        { get; private set; }

        private UnitTasksCategoryMessages()
        {
            initiate();
        }

        private void initiate()
        {
            CancleTask = AppMessagesInfoContainer.Add(Category, (ushort)1, @"CancelTask");
        }
    }

    /// <summary>
    /// Category for unit task messages, tied to the TASK sub-category.
    /// </summary>
    public class UnitTasksCategory : UnitCategory
    {
        public UnitTasksCategory()
            : base(SubCategories.TASK)
        {
        }
    }
}
