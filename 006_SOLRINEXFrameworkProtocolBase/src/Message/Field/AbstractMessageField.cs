using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// A named field of a fixed byte size inside a message buffer. Messages lay their fields out
    /// one after the other in the order they were added.
    /// </summary>
    public abstract class AbstractMessageField : IMessageField
    {
        #region Constructors

        protected AbstractMessageField(IFieldInfo fieldInfo)
            : this(fieldInfo.Name, fieldInfo.Size)
        {
        }

        protected AbstractMessageField(string sName, int iSize)
        {
            Name = sName;
            Size = iSize;
        }

        #endregion

        #region IMessageField Members

        public string Name { get; private set; }

        /// <summary>
        /// Number of bytes the field takes in the message buffer.
        /// </summary>
        public virtual int Size { get; protected set; }

        public abstract object GetValue();

        public abstract void SetValue(byte[] byarrValue);

        public abstract byte[] ToBuffer();

        #endregion
    }
}
