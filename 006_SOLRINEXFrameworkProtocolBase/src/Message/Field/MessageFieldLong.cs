using System;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// Eight-byte signed field, little-endian.
    /// </summary>
    public class MessageFieldLong : AbstractMessageField
    {
        private const int SIZE = 8;

        private long m_Value;

        #region Constructors

        public MessageFieldLong(string sName)
            : this(sName, default(long))
        {
        }

        public MessageFieldLong(string sName, long value)
            : base(sName, SIZE)
        {
            m_Value = value;
        }

        #endregion

        public override object GetValue()
        {
            return m_Value;
        }

        public void SetValue(long value)
        {
            m_Value = value;
        }

        /// <summary>
        /// Reads the value from the first SIZE bytes, little-endian.
        /// </summary>
        public override void SetValue(byte[] byarrValue)
        {
            m_Value = BitConverter.ToInt64(byarrValue, 0);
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
