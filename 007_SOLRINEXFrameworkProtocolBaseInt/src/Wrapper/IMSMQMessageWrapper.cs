using System;
using System.Messaging;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;



namespace SOLRINEX.Framework.Protocol.Base.Interface.Wrapper
{
    using Message = System.Messaging.Message;

    /// <summary>
    /// MSMQ 메시지 객체(Message)에 본 시스템의 메시지(IBaseMessage)를 직렬화/역 직렬화하여
    /// 쉽게 저장/사용할 수 있도록 하는 Wrapper 인터페이
    /// 스.
    /// </summary>
    public interface IMSMQMessageWrapper
    {
        /// <summary>
        /// Puts msg into the given MSMQ message, whose Body then holds the serialized msg.
        /// </summary>
        Message Wrap(IBaseMessage msg, Message msmq);

        /// <summary>
        /// Wrape
        /// </summary>
        /// <param name="msmq">if null new MQ MSG is Returned, else msmq.Body is set to be  msg IBaseMessage.</param>
        Message Wrap(IBaseMessage msg, MessageSerialazationType eSerializationType = MessageSerialazationType.DEFAULT, Message msmq = null);

        /// <summary>
        /// Wrape
        /// </summary>
        /// <param name="msmq">if null new MQ MSG is Returned, else msmq.Body is set to be  msg IBaseMessage.</param>
        /// <param name="bRecoverable">MSMQ Recoverable flag of the wrapped message.</param>
        Message Wrap(IBaseMessage msg, MessageSerialazationType eSerializationType, DateTime messageTime, Message msmq = null, bool bRecoverable = true);

        /// <summary>
        /// Rebuilds an IBaseMessage from an MSMQ message body that Wrap produced.
        /// </summary>
        IBaseMessage Unwrap(Message msmq);
    }
}
