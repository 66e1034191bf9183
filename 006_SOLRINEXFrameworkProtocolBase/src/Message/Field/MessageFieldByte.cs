/*
 * One-byte message field: its value is set in code or read from the first byte of the slice the
 * message hands it, and is written back as a single byte.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// One-byte unsigned field.
    /// </summary>
    public class MessageFieldByte : AbstractMessageField
    {
        private const int SIZE = 1;

        private byte m_Value;

        #region Constructors

        public MessageFieldByte(string sName)
            : this(sName, default(byte))
        {
        }

        public MessageFieldByte(string sName, byte value)
            : base(sName, SIZE)
        {
            m_Value = value;
        }

        /// <summary>
        /// Only the name is taken from fieldInfo; the size is always SIZE.
        /// </summary>
        public MessageFieldByte(IFieldInfo fieldInfo, byte value)
            : base(fieldInfo.Name, SIZE)
        {
            m_Value = value;
        }

        #endregion

        public override object GetValue()
        {
            // Returns the byte boxed as object.
            return m_Value;
        }

        public void SetValue(byte value)
        {
            m_Value = value;
        }

        /// <summary>
        /// Reads the value from the first SIZE bytes, little-endian.
        /// </summary>
        public override void SetValue(byte[] byarrValue)
        {
            // Only the first byte is read, so extra bytes are ignored and an empty array throws.
            m_Value = byarrValue[0];
        }

        /// <summary>
        /// Little-endian bytes of the value.
        /// </summary>
        public override byte[] ToBuffer()
        {
            // A new array is made on each call.
            return new byte[] { m_Value };
        }
    }
}
