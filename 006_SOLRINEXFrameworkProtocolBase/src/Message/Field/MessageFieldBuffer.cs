using System;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// Raw bytes field. Its size follows the bytes last set, so it can carry a variable-length
    /// tail; a field made for reading gets its size up front.
    /// </summary>
    public class MessageFieldBuffer : AbstractMessageField
    {
        private byte[] m_byarrValue;

        #region Constructors

        /// <summary>
        /// Zero-filled field of iSize bytes, to be filled from a buffer.
        /// </summary>
        public MessageFieldBuffer(string sName, int iSize)
            : base(sName, iSize)
        {
            m_byarrValue = new byte[iSize];
        }

        public MessageFieldBuffer(string sName, byte[] byarrValue)
            : this(sName, byarrValue, 0)
        {
        }

        /// <summary>
        /// Field of iSize bytes holding byarrValue (cut or zero-padded to that size); an iSize of 0
        /// takes the length of byarrValue, and a null array gives an empty field.
        /// </summary>
        public MessageFieldBuffer(string sName, byte[] byarrValue, int iSize)
            : base(sName, 0)
        {
            if (byarrValue == null)
            {
                byarrValue = new byte[0];
            }

            if (iSize > 0 && iSize != byarrValue.Length)
            {
                byte[] byarrSized = new byte[iSize];
                Array.Copy(byarrValue, byarrSized, Math.Min(iSize, byarrValue.Length));
                byarrValue = byarrSized;
            }

            m_byarrValue = byarrValue;
            Size = byarrValue.Length;
        }

        #endregion

        public override object GetValue()
        {
            return m_byarrValue;
        }

        public override void SetValue(byte[] byarrValue)
        {
            m_byarrValue = byarrValue ?? new byte[0];
            Size = m_byarrValue.Length;
        }

        public override byte[] ToBuffer()
        {
            return (byte[]) m_byarrValue.Clone();
        }
    }
}
