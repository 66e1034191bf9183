using System;
using System.Messaging;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Factory.Interface
{
    /// <summary>
    /// Sends messages to an MSMQ queue in bulks; disposing sends what is pending.
    /// </summary>
    public interface IMsmqMessageSender : IDisposable
    {
        /// <summary>
        /// Format name of the queue.
        /// </summary>
        string Destination { get; }

        MessageQueue MSMQQueue { get; }

        /// <summary>
        /// Whether the queue messages are written to disk.
        /// </summary>
        bool Recoverable { get; set; }

        /// <summary>
        /// Adds the message to the pending bulk, sending the bulk when it is full.
        /// </summary>
        void Send(IBaseMessage message);

        /// <summary>
        /// Sends the pending bulk.
        /// </summary>
        void Flush();
    }
}
