using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Factory.Interface
{
    /// <summary>
    /// Sends messages to an MSMQ queue in bulks; disposing sends what is pending.
    /// </summary>
    public interface IMsmqMessageSender : IDisposable
    {
        /// <summary>
        /// Adds the message to the pending bulk, sending the bulk when it is full.
        /// </summary>
        void Send(IBaseMessage message);
    }
}
