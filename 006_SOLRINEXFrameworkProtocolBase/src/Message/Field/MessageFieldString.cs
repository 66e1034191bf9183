using System;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// Fixed-size ASCII text field, one byte per character. ToBuffer pads a shorter value with
    /// zero bytes and cuts a longer one to Size; reading drops the zero padding again.
    /// </summary>
    public class MessageFieldString : AbstractMessageField
    {
        private const char PAD_CHAR = '\0';

        protected string m_sValue = string.Empty;

        #region Constructors

        /// <summary>
        /// Empty field of shSize bytes, to be filled from a buffer; ToBuffer never writes more
        /// than Size bytes, so shMaxSize adds no limit of its own.
        /// </summary>
        public MessageFieldString(string sName, short shSize, short shMaxSize)
            : base(sName, shSize)
        {
        }

        /// <summary>
        /// The size given is both the maximum and the length the value is encoded at.
        /// </summary>
        public MessageFieldString(string sName, short shMaxSize, string sValue)
            : this(sName, shMaxSize, sValue, false)
        {
        }

        public MessageFieldString(string sName, short shMaxSize, string sValue, bool bTrim)
            : base(sName, shMaxSize)
        {
            SetValue(sValue, bTrim);
        }

        public MessageFieldString(IFieldInfo fieldInfo)
            : this(fieldInfo.Name, fieldInfo.Size, fieldInfo.Size)
        {
        }

        public MessageFieldString(IFieldInfo fieldInfo, short shSize)
            : this(fieldInfo.Name, shSize, shSize)
        {
        }

        public MessageFieldString(IFieldInfo fieldInfo, string sValue)
            : this(fieldInfo.Name, fieldInfo.Size, sValue, false)
        {
        }

        public MessageFieldString(IFieldInfo fieldInfo, string sValue, bool bTrim)
            : this(fieldInfo.Name, fieldInfo.Size, sValue, bTrim)
        {
        }

        #endregion

        public override object GetValue()
        {
            return m_sValue;
        }

        /// <summary>
        /// Stores the text; with bTrim leading and trailing white space is dropped first. Null is
        /// stored as an empty string.
        /// </summary>
        public void SetValue(string sValue, bool bTrim)
        {
            sValue = sValue ?? string.Empty;
            m_sValue = bTrim ? sValue.Trim() : sValue;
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
