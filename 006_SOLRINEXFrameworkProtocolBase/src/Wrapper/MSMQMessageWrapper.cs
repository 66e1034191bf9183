/*
 * Converts between protocol messages (IBaseMessage) and MSMQ messages in both directions, with the
 * injected deserializer as the only shared state. Wrap serializes the message into the MSMQ body
 * and stores the type id, serialization type, message time and routing data in the Extension
 * bytes. Unwrap reads that extension first, so it knows how to decode the body. It rewinds the
 * body stream, has the deserializer rebuild the message, and then restores the routing key and the
 * time.
 */
using System;
using System.Messaging;

using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Wrapper;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Message;

namespace SOLRINEX.Framework.Protocol.Base.Wrapper
{
    using Message = System.Messaging.Message;

    public class MSMQMessageWrapper : IMSMQMessageWrapper
    {
        #region Constants Declaration

        /// <summary>
        /// Label is the message type, a slash, then the name extension; for example, type "Order"
        /// with extension "EU" gives "Order/EU".
        /// </summary>
        private const string FMT_MSMQ_LABEL = "{0}/{1}";
        private const string NULL_MESSAGE = "Null message";

        #endregion
        
        #region Fields
        
        /// <summary>
        /// Unwrap hands body decoding to this, keyed by the type id read from the extension; the
        /// constructor guarantees it is non-null.
        /// </summary>
        private readonly MessageDeserializer m_MessageDeserializer;
        
        #endregion

        #region Constructor
        
        public MSMQMessageWrapper(MessageDeserializer msgDeserializer)
        {
            if (msgDeserializer == null)
            {
                throw new ArgumentNullException("msgDeserializer");
            }
            m_MessageDeserializer = msgDeserializer;
        }
        
        #endregion

        #region Private functions
        
        private static string GetMessageLabel(IBaseMessage msg)
        {
            if (msg == null)
            {
                return NULL_MESSAGE;
            }
            return String.Format(FMT_MSMQ_LABEL, msg.MessageType, msg.GetNameExtension());
        }

        #endregion //End of Private functions
        
        #region IMessageWrapper Members
        
        /// <summary>
        /// Uses Binary and DateTime.MinValue; a MinValue time is later ignored by Unwrap, so no
        /// message time is restored.
        /// </summary>
        public Message Wrap(IBaseMessage msg, Message msmq)
        {
            return Wrap(msg, MessageSerialazationType.Binary, DateTime.MinValue, msmq);
        }

        public Message Wrap(IBaseMessage msg, 
                            MessageSerialazationType eSerializationType = MessageSerialazationType.Binary, 
                            Message msmq = null)
        {
            return Wrap(msg, eSerializationType, DateTime.MinValue, msmq);
        }
        
        /// <summary>
        /// A null msg yields null rather than an exception; a supplied msmq is filled in place and
        /// returned, otherwise a new one is created.
        /// </summary>
        public Message Wrap(IBaseMessage msg,
                            MessageSerialazationType eSerializationType,
                            DateTime messageTime,
                            Message msmq = null,
                            bool bRecoverable = true)
        {
            if (msg == null)
            {
                return null;
            }

            // Records ownership so that a failure disposes only a Message this method created,
            // never one owned by the caller.
            bool bCreatedNewMSMQMessage = false;
            if (msmq == null)
            {
                msmq = new Message();
                bCreatedNewMSMQMessage = true;
            }
            try
            {
                // Mono leaves BodyStream null on a new message; .NET creates it on first use.
                if (msmq.BodyStream == null)
                {
                    msmq.BodyStream = new System.IO.MemoryStream();
                }

                //Part that always change for each message
                msg.Serialize(eSerializationType, msmq.BodyStream);
                // Not read by Unwrap, so the label does not affect decoding.
                msmq.Label = GetMessageLabel(msg);

                //Part that rarely change
                msmq.Priority = (MessagePriority)msg.Priority;
                msmq.Recoverable = bRecoverable;
                // AppSpecific also carries the type id, but Unwrap takes the id from the extension
                // instead.
                msmq.AppSpecific = msg.MessageTypeId;
                
                //Extension packet
                BaseMessageExtension msgExten = new BaseMessageExtension(msg, 
                                                                         eSerializationType, 
                                                                         messageTime);
                // Unwrap cannot decode the body without these bytes, because they hold the
                // serialization type and type id.
                msmq.Extension = msgExten.ToByteArray();
            }
            catch
            {
                if (bCreatedNewMSMQMessage)
                {
                    msmq.Dispose();
                }
                // Rethrows the original exception with its stack intact, after any cleanup.
                throw;
            }
            // The body stream is left positioned at its end after serialization.
            return msmq;
        }

        public IBaseMessage Unwrap(Message msmq)
        {
            if (msmq == null)
            {
                return null;
            }

            // A missing or unreadable body returns null, whereas a bad serialization type or
            // failed decoding throws below.
            if (msmq.BodyStream == null || !msmq.BodyStream.CanRead)
            {
                return null;
            }

            //Load extension packet information
            BaseMessageExtension msgExten = new BaseMessageExtension(msmq.Extension);
            Int32 messageTypeId = msgExten.MessageTypeId;
            MessageSerialazationType eSerialazationType = msgExten.SerialazationType;

            IBaseMessage msg;
            DateTime messageTime;

            switch (eSerialazationType)
            {
                case MessageSerialazationType.Binary:
                // Both formats take the same path, and the type is passed through so the
                // deserializer picks the decoder.
                case MessageSerialazationType.ProtoBuffer:
                    {
                        // The body holds one frame from its start; Wrap leaves the stream at its end.
                        msmq.BodyStream.Position = 0;
                        msg = m_MessageDeserializer.Deserialize(messageTypeId, msmq.BodyStream, eSerialazationType);
                        break;
                    }

                default:
                {
                    throw new SOLRINEXProtocolException(String.Format("Invalid SOLRINEXMessageSerialazationType {0} ", eSerialazationType));
                }
            }

            if (msg == null)
            {
                throw new SOLRINEXProtocolException(String.Format("Message de-serialization fail. SOLRINEXMessageSerialazationType: {0} ", eSerialazationType));
            }
            
            //Assigned extension packet information to message
            msg.RoutingKey = msgExten.RoutingKey;
            messageTime = msgExten.MessageTime;
            // MinValue means no time was given at wrap time, so the deserialized message keeps its
            // own MessageTime.
            if (messageTime > DateTime.MinValue)
            {
                msg.MessageTime = messageTime;
            }

            return msg;
        }
        #endregion //IMessageWrapper Members
    }
}
