using System;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// ASCII text field, one byte per character. A value set as text sizes the field to its
    /// length (a value given to the constructor at most to the maximum size), except in a field
    /// built with a value from a field info, which keeps that field's size; a field read from a
    /// buffer keeps the size it was given. ToBuffer pads a shorter value with zero bytes; reading
    /// drops the zero padding again.
    /// </summary>
    public class MessageFieldString : AbstractMessageField
    {
        private const char PAD_CHAR = '\0';

        protected string m_sValue = string.Empty;
        private readonly bool m_bFixedSize;

        #region Constructors

        /// <summary>
        /// Empty field of shSize bytes, to be filled from a buffer.
        /// </summary>
        public MessageFieldString(string sName, short shSize, short shMaxSize)
            : base(sName, shSize)
        {
        }

        /// <summary>
        /// The field takes the value's length, at most shMaxSize.
        /// </summary>
        public MessageFieldString(string sName, short shMaxSize, string sValue)
            : this(sName, shMaxSize, sValue, false)
        {
        }

        public MessageFieldString(string sName, short shMaxSize, string sValue, bool bTrim)
            : base(sName, shMaxSize)
        {
            SetValue(sValue, bTrim);
            Size = Math.Min(Size, shMaxSize);
        }

        public MessageFieldString(IFieldInfo fieldInfo)
            : this(fieldInfo.Name, fieldInfo.Size, fieldInfo.Size)
        {
        }

        public MessageFieldString(IFieldInfo fieldInfo, short shSize)
            : this(fieldInfo.Name, shSize, shSize)
        {
        }

        /// <summary>
        /// The field keeps the field info's size (a fixed slot, as the layouts that read it by that
        /// size need); the value is zero-padded or cut to it.
        /// </summary>
        public MessageFieldString(IFieldInfo fieldInfo, string sValue)
            : this(fieldInfo, sValue, false)
        {
        }

        public MessageFieldString(IFieldInfo fieldInfo, string sValue, bool bTrim)
            : base(fieldInfo)
        {
            m_bFixedSize = true;
            SetValue(sValue, bTrim);
        }

        #endregion

        public override object GetValue()
        {
            return m_sValue;
        }

        public void SetValue(string sValue)
        {
            SetValue(sValue, false);
        }

        /// <summary>
        /// Stores the text and sizes the field to it (a fixed slot keeps its size); with bTrim
        /// leading and trailing white space is dropped first. Null is stored as an empty string.
        /// </summary>
        public void SetValue(string sValue, bool bTrim)
        {
            sValue = sValue ?? string.Empty;
            m_sValue = bTrim ? sValue.Trim() : sValue;
            if (!m_bFixedSize)
                Size = m_sValue.Length;
        }

        public override void SetValue(byte[] byarrValue)
        {
            m_sValue = byarrValue == null ? string.Empty : Encoding.ASCII.GetString(byarrValue).TrimEnd(PAD_CHAR);
        }

        public override byte[] ToBuffer()
        {
            byte[] byarrBuffer = new byte[Size];
            byte[] byarrValue = Encoding.ASCII.GetBytes(m_sValue);
            Array.Copy(byarrValue, byarrBuffer, Math.Min(byarrValue.Length, byarrBuffer.Length));
            return byarrBuffer;
        }
    }
}
