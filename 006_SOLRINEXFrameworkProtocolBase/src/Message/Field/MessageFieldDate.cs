using System;

namespace SOLRINEX.Framework.Protocol.Base.Message.Field
{
    /// <summary>
    /// Date field of eight bytes: DateTime.ToBinary, little-endian, which keeps the Kind.
    /// </summary>
    public class MessageFieldDate : AbstractMessageField
    {
        private const int SIZE = 8;

        private readonly bool m_bUniversal;
        private DateTime m_dtValue;

        #region Constructors

        /// <summary>
        /// With bUniversal the value is kept in UTC (local times are converted).
        /// </summary>
        public MessageFieldDate(string sName, DateTime dtValue, bool bUniversal)
            : base(sName, SIZE)
        {
            m_bUniversal = bUniversal;
            SetValue(dtValue);
        }

        #endregion

        public override object GetValue()
        {
            return m_dtValue;
        }

        public void SetValue(DateTime dtValue)
        {
            m_dtValue = m_bUniversal ? dtValue.ToUniversalTime() : dtValue;
        }

        public override void SetValue(byte[] byarrValue)
        {
            SetValue(DateTime.FromBinary(BitConverter.ToInt64(byarrValue, 0)));
        }

        public override byte[] ToBuffer()
        {
            return BitConverter.GetBytes(m_dtValue.ToBinary());
        }
    }
}
