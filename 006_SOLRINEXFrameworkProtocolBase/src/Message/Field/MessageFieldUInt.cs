using System;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// Four-byte unsigned field, little-endian.
    /// </summary>
    public class MessageFieldUInt : AbstractMessageField
    {
        private const int SIZE = 4;

        private uint m_Value;

        #region Constructors

        public MessageFieldUInt(string sName)
            : this(sName, default(uint))
        {
        }

        public MessageFieldUInt(string sName, uint value)
            : base(sName, SIZE)
        {
            m_Value = value;
        }

        #endregion

        public override object GetValue()
        {
            return m_Value;
        }

        public void SetValue(uint value)
        {
            m_Value = value;
        }

        /// <summary>
        /// Reads the value from the first SIZE bytes, little-endian.
        /// </summary>
        public override void SetValue(byte[] byarrValue)
        {
            m_Value = BitConverter.ToUInt32(byarrValue, 0);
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
