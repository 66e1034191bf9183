using System;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// One-byte signed field.
    /// </summary>
    public class MessageFieldSByte : AbstractMessageField
    {
        private const int SIZE = 1;

        private sbyte m_Value;

        #region Constructors

        public MessageFieldSByte(string sName, sbyte value)
            : base(sName, SIZE)
        {
            m_Value = value;
        }

        #endregion

        public override object GetValue()
        {
            return m_Value;
        }

        /// <summary>
        /// Reads the value from the first SIZE bytes, little-endian.
        /// </summary>
        public override void SetValue(byte[] byarrValue)
        {
            m_Value = unchecked((sbyte) byarrValue[0]);
        }

        /// <summary>
        /// Little-endian bytes of the value.
        /// </summary>
        public override byte[] ToBuffer()
        {
            return new byte[] { unchecked((byte) m_Value) };
        }
    }
}
