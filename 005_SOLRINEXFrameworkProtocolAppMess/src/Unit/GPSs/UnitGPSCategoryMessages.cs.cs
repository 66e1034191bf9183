/*
 * Registers the GPS subcategory's two message kinds, plain GPS with id 7 and extended GPS with id
 * 8, in the application message container and exposes their info through a single shared instance.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.GPSs
{
    public class UnitGPSCategoryMessages
    {
        /// <summary>
        /// Declared before Messages because static initializers run in text order, and initiate
        /// reads Category while Messages is being built.
        /// </summary>
        public static readonly UnitGPSCategory Category = new UnitGPSCategory();
        public static readonly UnitGPSCategoryMessages Messages = new UnitGPSCategoryMessages();

        /// <summary>
        /// Private, so the static Messages instance is the only one and registration happens once
        /// per type load.
        /// </summary>
        private UnitGPSCategoryMessages()
        {
            initiate();
        }

        private void initiate()
        {
            GPS = AppMessagesInfoContainer.Add(Category, (ushort)7, "GPS");
            GPSExt = AppMessagesInfoContainer.Add(Category, (ushort)8, "GPSExt");
        }
        public IAppMessageInfo GPS { get; private set; }
        public IAppMessageInfo GPSExt { get; private set; }
    }

    public class UnitGPSCategory : UnitCategory
    {
        public UnitGPSCategory()
            : base(SubCategories.GPS)
        {

        }
    }
}
