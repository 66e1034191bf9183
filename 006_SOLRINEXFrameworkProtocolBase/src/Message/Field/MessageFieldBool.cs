using System;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// One-byte boolean field: 0 is false, anything else true.
    /// </summary>
    public class MessageFieldBool : AbstractMessageField
    {
        private const int SIZE = 1;

        private bool m_Value;

        #region Constructors

        public MessageFieldBool(string sName)
            : this(sName, default(bool))
        {
        }

        public MessageFieldBool(string sName, bool value)
            : base(sName, SIZE)
        {
            m_Value = value;
        }

        #endregion

        public override object GetValue()
        {
            return m_Value;
        }

        public void SetValue(bool value)
        {
            m_Value = value;
        }

        /// <summary>
        /// Reads the value from the first SIZE bytes, little-endian.
        /// </summary>
        public override void SetValue(byte[] byarrValue)
        {
            m_Value = BitConverter.ToBoolean(byarrValue, 0);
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
