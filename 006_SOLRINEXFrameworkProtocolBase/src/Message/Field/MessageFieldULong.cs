using System;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// Eight-byte unsigned field, little-endian.
    /// </summary>
    public class MessageFieldULong : AbstractMessageField
    {
        private const int SIZE = 8;

        private ulong m_Value;

        #region Constructors

        public MessageFieldULong(string sName, ulong value)
            : base(sName, SIZE)
        {
            m_Value = value;
        }

        #endregion

        public override object GetValue()
        {
            return m_Value;
        }

        public void SetValue(ulong value)
        {
            m_Value = value;
        }

        /// <summary>
        /// Reads the value from the first SIZE bytes, little-endian.
        /// </summary>
        public override void SetValue(byte[] byarrValue)
        {
            m_Value = BitConverter.ToUInt64(byarrValue, 0);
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
