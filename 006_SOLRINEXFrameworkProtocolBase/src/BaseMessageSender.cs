using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Base
{
    /// <summary>
    /// Collects sent messages into a bulk of type TBulk and hands each bulk to SendMessage once it
    /// holds the maximum number of messages or the next message would take its frames past the
    /// maximum number of bytes. Dispose sends what is pending.
    /// </summary>
    /// <typeparam name="TBulk">Bulk message the messages are collected into.</typeparam>
    public abstract class BaseMessageSender<TBulk> : Disposable
        where TBulk : IBulkMessage, new()
    {
        #region Constants

        /// <summary>
        /// Bytes a message takes in a bulk besides its buffer: its type id and length.
        /// </summary>
        private const int FRAME_HEADER_SIZE = 8;

        #endregion

        #region Fields

        private readonly object m_oLock = new object();
        private readonly int m_iMaxMsgsInBulk;
        private readonly int m_iMaxBulkBufferSize;
        private TBulk m_Bulk = new TBulk();
        private int m_iBulkBufferSize;

        #endregion

        #region Constructors

        /// <param name="sName">Name of the sender (the destination's short name); no member here
        /// needs it.</param>
        /// <param name="iMaxMsgsInBulk">Messages a bulk may hold.</param>
        /// <param name="iMaxBulkBufferSize">Bytes the frames of a bulk may take.</param>
        protected BaseMessageSender(string sName, int iMaxMsgsInBulk, int iMaxBulkBufferSize)
        {
            m_iMaxMsgsInBulk = iMaxMsgsInBulk;
            m_iMaxBulkBufferSize = iMaxBulkBufferSize;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Where the bulks go.
        /// </summary>
        public abstract string Destination { get; }

        #endregion

        #region Public methods

        /// <summary>
        /// Adds the message to the pending bulk; sends the bulk first when the message would take
        /// its frames past the byte limit, and after adding when it holds the maximum number of
        /// messages.
        /// </summary>
        public void Send(IBaseMessage message)
        {
            int iFrameSize = FRAME_HEADER_SIZE + (message.Buffer == null ? 0 : message.Buffer.Length);
            lock (m_oLock)
            {
                if (m_Bulk.Count > 0 && m_iBulkBufferSize + iFrameSize > m_iMaxBulkBufferSize)
                {
                    sendBulk();
                }

                m_Bulk.Add(message);
                m_iBulkBufferSize += iFrameSize;

                if (m_Bulk.Count >= m_iMaxMsgsInBulk)
                {
                    sendBulk();
                }
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Sends one full bulk to the destination.
        /// </summary>
        protected abstract void SendMessage(IBaseMessage message);

        /// <summary>
        /// Sends the pending bulk, if it holds any message.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (m_oLock)
                {
                    if (m_Bulk.Count > 0)
                    {
                        sendBulk();
                    }
                }
            }
        }

        #endregion

        #region Private methods

        private void sendBulk()
        {
            // A new bulk is started before sending, so a failed send does not resend its messages.
            TBulk bulk = m_Bulk;
            m_Bulk = new TBulk();
            m_iBulkBufferSize = 0;
            SendMessage(bulk);
        }

        #endregion
    }
}
