using System;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// Two-byte signed field, little-endian.
    /// </summary>
    public class MessageFieldShort : AbstractMessageField
    {
        private const int SIZE = 2;

        private short m_Value;

        #region Constructors

        public MessageFieldShort(string sName)
            : this(sName, default(short))
        {
        }

        public MessageFieldShort(string sName, short value)
            : base(sName, SIZE)
        {
            m_Value = value;
        }

        #endregion

        public override object GetValue()
        {
            return m_Value;
        }

        public void SetValue(short value)
        {
            m_Value = value;
        }

        /// <summary>
        /// Reads the value from the first SIZE bytes, little-endian.
        /// </summary>
        public override void SetValue(byte[] byarrValue)
        {
            m_Value = BitConverter.ToInt16(byarrValue, 0);
        }

        /// <summary>
        /// Little-endian bytes of the value.
        /// </summary>
        public override byte[] ToBuffer()
        {
            return BitConverter.GetBytes(m_Value);
        }
    }
}
