#region Using Directives

using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

#endregion

namespace SOLRINEX.Framework.Protocol.Central.Message
{
    /// <summary>
    /// Root of the central messages. Their properties write the fields directly and never pack
    /// them, so Buffer is packed from the fields whenever it is read; only while the fields are
    /// being filled from a received buffer is that buffer answered as it is.
    /// </summary>
    public abstract class BaseCentralMessage : BaseMessage, ICentralMessage
    {
        #region Fields

        private bool m_bUnpacking;

        #endregion

        #region Constructors

        protected BaseCentralMessage(string sName, int iMsgTypeId)
            : base(sName, iMsgTypeId)
        {
        }

        /// <summary>
        /// Keeps the received buffer; the subclass adds its fields and then calls BufferToFields.
        /// </summary>
        protected BaseCentralMessage(string sName, int iMsgTypeId, byte[] bytarMsgBuffer)
            : base(sName, iMsgTypeId, bytarMsgBuffer)
        {
        }

        #endregion

        #region Properties

        public override byte[] Buffer
        {
            get
            {
                if (!m_bUnpacking && Count > 0)
                {
                    FieldsToBuffer();
                }
                return base.Buffer;
            }
            protected set { base.Buffer = value; }
        }

        #endregion

        #region Methods

        protected override void BufferToFields()
        {
            m_bUnpacking = true;
            try
            {
                base.BufferToFields();
            }
            finally
            {
                m_bUnpacking = false;
            }
        }

        #endregion
    }
}
