using System.Collections.Generic;
using System.IO;
using SOLRINEX.Framework.Protocol.Base.Interface;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Wrapper;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Base.Wrapper;

namespace SOLRINEX.Framework.Protocol.Base.Factory
{
    /// <summary>
    /// Base of the App, Unit and Central message factories. It reads framed and XML messages
    /// through its own MessageDeserializer, wraps them for MSMQ, and registers itself so that
    /// SOLRINEXXmlSerializer can build XML serializers for its type ids (the Factory group's own
    /// messages are registered through Register).
    /// </summary>
    public abstract class BaseMessageFactory : IMessageFactory, IDeserialize
    {
        #region Static routing of XML type ids

        private static readonly object s_Lock = new object();
        private static readonly Dictionary<MessageFactoryType, IDeserialize> s_Factories = new Dictionary<MessageFactoryType, IDeserialize>();

        /// <summary>
        /// Hands each type id to the factory of its group (bits 28-30), so every registered
        /// factory answers SOLRINEXXmlSerializer.
        /// </summary>
        private sealed class FactoryRouter : IDeserialize
        {
            private static IDeserialize GetFactory(int iMsgType)
            {
                IDeserialize factory;
                lock (s_Lock)
                {
                    s_Factories.TryGetValue((MessageFactoryType) (iMsgType & (int) MessageFactoryType.MASK), out factory);
                }
                return factory;
            }

            public IBaseMessage Deserialize(int iMsgType, Stream stream)
            {
                var factory = GetFactory(iMsgType);
                return factory == null ? null : factory.Deserialize(iMsgType, stream);
            }

            public IBaseMessage GetMessage(int iMsgType)
            {
                var factory = GetFactory(iMsgType);
                return factory == null ? null : factory.GetMessage(iMsgType);
            }
        }

        private static readonly FactoryRouter s_Router = new FactoryRouter();

        /// <summary>
        /// Hands the type ids of the group to the factory and the router to SOLRINEXXmlSerializer.
        /// </summary>
        public static void Register(MessageFactoryType eFactoryType, IDeserialize factory)
        {
            lock (s_Lock)
            {
                s_Factories[eFactoryType] = factory;
            }
            SOLRINEXXmlSerializer.Deserializer = s_Router;
        }

        #endregion

        #region Fields

        private readonly MessageDeserializer m_MessageDeserializer;

        #endregion

        #region Constructor

        protected BaseMessageFactory(MessageFactoryType eFactoryType)
        {
            FactoryType = eFactoryType;
            m_MessageDeserializer = new MessageDeserializer(this);
            MSMQWrapper = new MSMQMessageWrapper(m_MessageDeserializer);
            Register(eFactoryType, this);
        }

        #endregion

        #region IMessageFactory Members

        public abstract IBaseMessage GetMessage(int iMsgTypeId);

        public abstract IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer);

        public abstract int GetMessageTypeId(string sMsgType);

        /// <summary>
        /// -1: no limit.
        /// </summary>
        public virtual int GetMessageMaxSize(int iMsgTypeId)
        {
            return -1;
        }

        public abstract string GetMessageTypeName(int iMsgTypeId);

        public virtual IBaseMessage DeserializeMessage(int iMsgTypeId, Stream stream, MessageSerialazationType eSerializationType = MessageSerialazationType.Binary)
        {
            return m_MessageDeserializer.Deserialize(iMsgTypeId, stream, eSerializationType);
        }

        public virtual IBaseMessage DeserializeMessage(Stream stream)
        {
            return m_MessageDeserializer.Deserialize(stream);
        }

        public IMSMQMessageWrapper MSMQWrapper { get; private set; }

        public MessageFactoryType FactoryType { get; private set; }

        #endregion

        #region IDeserialize Members

        /// <summary>
        /// Reads a framed binary message.
        /// </summary>
        public IBaseMessage Deserialize(int iMsgType, Stream stream)
        {
            return DeserializeMessage(iMsgType, stream);
        }

        #endregion
    }
}
