using System;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// Two-byte unsigned field, little-endian.
    /// </summary>
    public class MessageFieldUShort : AbstractMessageField
    {
        private const int SIZE = 2;

        private ushort m_Value;

        #region Constructors

        public MessageFieldUShort(string sName)
            : this(sName, default(ushort))
        {
        }

        public MessageFieldUShort(string sName, ushort value)
            : base(sName, SIZE)
        {
            m_Value = value;
        }

        #endregion

        public override object GetValue()
        {
            return m_Value;
        }

        public void SetValue(ushort value)
        {
            m_Value = value;
        }

        /// <summary>
        /// Reads the value from the first SIZE bytes, little-endian.
        /// </summary>
        public override void SetValue(byte[] byarrValue)
        {
            m_Value = BitConverter.ToUInt16(byarrValue, 0);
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
