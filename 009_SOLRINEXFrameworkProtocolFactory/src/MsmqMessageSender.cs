/*
 * Sends protocol messages to an MSMQ queue through the bulk-buffering base sender. The string
 * constructor first opens the queue, and the queue's base name, message-count limit and buffer
 * limit then go to the base. For each message, SendMessage wraps it as an MSMQ message and sends
 * it with the Recoverable flag. Failures to open or to send are rethrown as SOLRINEXException,
 * with any native error code in the text. Disposal runs the base disposal first and then disposes
 * the queue.
 */
using System;
using System.Messaging;
using SOLRINEX.Framework.Exceptions;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Factory.Interface;

namespace SOLRINEX.Framework.Protocol.Factory
{
    /// <summary>
    /// Упрощает отправку бинарных сообщений в MSMQ
    /// </summary>
    public class MsmqMessageSender : BaseMessageSender<FactoryBulkMessage>, IMsmqMessageSender
    {
        #region Private const

        private const string FMT_QUEUE_FORMAT_NAME = "FormatName:{0}";
        /// <summary>
        /// Direct format name for a private queue on the local machine ('.'), filled with the base
        /// queue name.
        /// </summary>
        private const string FMT_PRIVATE_QUEUE_FORMAT_NAME = @"FormatName:Direct=OS:.\private$\{0}";

        #endregion

        #region Private static methods

        /// <summary>
        /// Builds "exception message [ErrorCode=0x..]. msg"; the code part appears only for
        /// ExternalException. For example, ErrorCode -1 renders as 0xFFFFFFFF because {0:X} prints
        /// the two's-complement bits.
        /// </summary>
        private static string formatMessage(string msg, Exception ex)
        {
            var s = (ex is System.Runtime.InteropServices.ExternalException) ?
                string.Format(" [ErrorCode=0x{0:X}]", (ex as System.Runtime.InteropServices.ExternalException).ErrorCode) : string.Empty;
            return string.Format("{0}{1}. {2}", ex.Message, s, msg);
        }

        private static MessageQueue createMessageQueue(string sQueueName)
        {
            var sName = sQueueName;

            // The check ignores case. Any other input is reduced to its last path segment and
            // opened as a local private queue, so "host\private$\orders" becomes
            // "FormatName:Direct=OS:.\private$\orders" and the host part is dropped.
            if (!sQueueName.ToUpper().StartsWith("FORMATNAME:"))
                sName = string.Format(FMT_PRIVATE_QUEUE_FORMAT_NAME, extractQueueName(sQueueName));

            try
            {
                var msmqQueue = new MessageQueue(sName);
                // FormatName is read inside the try, so any exception from reading it is also
                // reported as an opening error.
                msmqQueue.FormatName.Trim();
                return msmqQueue;
            }
            catch (Exception ex)
            {
                var sMessage = formatMessage(string.Format("Fatal error opening MessageQueue '{0}'.", sName), ex);
                throw new SOLRINEXException(sMessage,ex);
            }
        }

        /// <summary>
        /// Returns the text after the last backslash, e.g. "a\b\c" gives "c". A path without a
        /// backslash comes back whole, and null or whitespace gives an empty string.
        /// </summary>
        private static string extractQueueName(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return string.Empty;
            int pos = path.LastIndexOf('\\');
            if (pos < 0 || pos >= path.Length) return path;
            return path.Substring(pos + 1);
        }

        #endregion
        #region Properties

        /// <summary>
        /// MSMQ очередь
        /// </summary>
        public MessageQueue MSMQQueue { get; private set; }

        /// <summary>
        /// Надежная передача
        /// </summary>
        public bool Recoverable { get; set; }

        #endregion

        /// <summary>
        /// The base name is the text after the last backslash of the queue path (the same as of its
        /// format name; Mono's MessageQueue has no FormatName); 3984588 bytes caps the buffered bulk size.
        /// </summary>
        public MsmqMessageSender(MessageQueue msmqQueue, bool recoverable = true, int iMaxMsgsInBulk = int.MaxValue, int iMaxBulkBufferSize = 3984588)
            : base(extractQueueName(msmqQueue.Path), iMaxMsgsInBulk, iMaxBulkBufferSize)
        {
            MSMQQueue = msmqQueue;
            Recoverable = recoverable;
        }

        /// <summary>
        /// The queue is opened before the base constructor runs, so an opening failure throws
        /// before any sender state exists.
        /// </summary>
        public MsmqMessageSender(string sQueueName, bool recoverable = true, int iMaxMsgsInBulk = int.MaxValue, int iMaxBulkBufferSize = 3984588)
            : this(createMessageQueue(sQueueName), recoverable, iMaxMsgsInBulk, iMaxBulkBufferSize)
        {
        }
        

        #region Overrides of BaseMessageSender

        public override string Destination
        {
            // Adds the "FormatName:" prefix to the queue's format name.
            get { return string.Format(FMT_QUEUE_FORMAT_NAME, MSMQQueue.FormatName); }
        }

        protected override void SendMessage(IBaseMessage message)
        {
            try
            {
                // The message is wrapped with PerformanceAssembly serialization and the
                // Recoverable flag. The using block disposes the wrapped MSMQ message once Send
                // returns or throws.
                using (var MSMQMessage = MessageFactory.MSMQWrapper.Wrap(message, MessageSerialazationType.PerformanceAssembly, 
                    default(DateTime) , null, Recoverable))
                {
                    MSMQQueue.Send(MSMQMessage);
                }
            }
            catch (Exception ex)
            {
                // Every send failure is rethrown as SOLRINEXException with the queue format name
                // and any native error code.
                var sMessage = formatMessage(string.Format("Fatal error sending bulk message to queue: '{0}'.", MSMQQueue.FormatName), ex);
                throw new SOLRINEXException(sMessage, ex);
            }
        }

        #endregion

        #region Overrides of Disposable

        /// <summary>
        /// Runs the protected disposing.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            // The queue is disposed only on explicit disposal, after the base has finished its
            // own.
            base.Dispose(disposing);
            if (disposing)
            {
                MSMQQueue.Dispose();
            }
        }

        #endregion
    }
}
