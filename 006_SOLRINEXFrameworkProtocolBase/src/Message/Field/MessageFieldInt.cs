/*
 * Holds a 32-bit signed value as a message field whose size is always SIZE, whichever constructor
 * builds it, and converts it to and from its byte form with BitConverter.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// Four-byte signed field, little-endian.
    /// </summary>
    public class MessageFieldInt : AbstractMessageField
    {
        private const int SIZE = 4;

        private int m_Value;

        #region Constructors

        public MessageFieldInt(string sName)
            : this(sName, default(int))
        {
        }

        public MessageFieldInt(string sName, int value)
            : base(sName, SIZE)
        {
            m_Value = value;
        }

        public MessageFieldInt(IFieldInfo fieldInfo, int value)
            : base(fieldInfo.Name, SIZE)
        {
            // Only the info's name is used; the field stays four bytes even if the info gives
            // another size.
            m_Value = value;
        }

        #endregion

        public override object GetValue()
        {
            return m_Value;
        }

        public void SetValue(int value)
        {
            m_Value = value;
        }

        /// <summary>
        /// Reads the value from the first SIZE bytes, little-endian.
        /// </summary>
        public override void SetValue(byte[] byarrValue)
        {
            // Only the first four bytes are read and any extra bytes are ignored; a shorter buffer
            // makes BitConverter throw an ArgumentException.
            m_Value = BitConverter.ToInt32(byarrValue, 0);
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
