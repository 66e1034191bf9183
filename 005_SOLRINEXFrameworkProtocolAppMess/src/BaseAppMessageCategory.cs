using SOLRINEX.Framework.Protocol.Base.Interface;

namespace SOLRINEX.Framework.Protocol.App.Messages
{
    public abstract class BaseAppMessageCategory : Base.Message.BaseMessageCategory
    {
        /// <summary>
        /// app message categories.
        /// </summary>
        public enum AppMessageCategories
        {
            /// <summary>
            /// none message range.
            /// </summary>
            NONE = 0,

            /// <summary>
            /// service message range.
            /// </summary>
            SERVICE = 0x00100000,

            /// <summary>
            /// unit message range.
            /// </summary>
            UNIT = 0x00200000,

            /// <summary>
            /// general message range.
            /// </summary>
            GENERAL = 0x07F00000,

            /// <summary>
            /// MASK covers the category bits; an id ANDed with it gives SERVICE, UNIT or GENERAL,
            /// e.g. 0x00200005 gives 0x00200000.
            /// </summary>
            MASK = 0x0FF00000,

            /// <summary>
            /// 0x000FFFFF, the bits left for numbering messages inside one category.
            /// </summary>
            RANGE_MASK = SERVICE - 1,
        }

        protected BaseAppMessageCategory(AppMessageCategories category) : this()
        {
            // The enum name and value become this category's sub type.
            base.ConcatenateSubType(category.ToString(), (int)category);
        }

        private BaseAppMessageCategory() : base(MessageFactoryType.App) { }
    }
}
