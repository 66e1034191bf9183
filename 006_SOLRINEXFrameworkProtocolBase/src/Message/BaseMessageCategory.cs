using SOLRINEX.Framework.Protocol.Base.Interface;

namespace SOLRINEX.Framework.Protocol.Base.Message
{
    /// <summary>
    /// A node of the message catalogue: its type id bits and its dotted name grow level by level,
    /// starting from the factory type (e.g. "App.UNIT.GPS" with bits 0x10230000).
    /// </summary>
    public abstract class BaseMessageCategory
    {
        private const string NAME_SEPARATOR = ".";

        protected BaseMessageCategory(MessageFactoryType eFactoryType)
        {
            TypeId = (int) eFactoryType;
            Name = eFactoryType.ToString();
        }

        /// <summary>
        /// Type id bits of this category; a message id is OR-ed into them.
        /// </summary>
        public int TypeId { get; private set; }

        /// <summary>
        /// Dotted name of this category, used as the prefix of its message type names.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Adds a sub-level: its bits are OR-ed into TypeId and its name appended to Name.
        /// </summary>
        protected void ConcatenateSubType(string sSubTypeName, int iSubTypeBits)
        {
            TypeId |= iSubTypeBits;
            Name = Name + NAME_SEPARATOR + sSubTypeName;
        }
    }
}
