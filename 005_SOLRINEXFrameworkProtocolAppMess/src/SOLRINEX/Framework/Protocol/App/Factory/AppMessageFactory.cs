using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

using SOLRINEX.Framework.Protocol.App.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Messages;
using SOLRINEX.Framework.Protocol.Base.Factory;
using SOLRINEX.Framework.Protocol.Base.Interface;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.App.Factory
{
    /// <summary>
    /// Builds application messages by type id. Each registered message info is mapped to the
    /// message class whose parameterless constructor gives that type id; a message is rebuilt
    /// from its buffer through the class's constructor taking the buffer.
    /// </summary>
    public class AppMessageFactory : BaseMessageFactory
    {
        #region Constants
        /// <summary>
        /// Only classes in this namespace (and below) are application messages.
        /// </summary>
        private const string APP_NAMESPACE = "SOLRINEX.Framework.Protocol.App.";
        #endregion // Constants

        #region Fields
        private readonly Dictionary<int, Type> m_dicMsgTypes;
        #endregion // Fields

        #region Singleton
        public static AppMessageFactory Factory { get; } = new AppMessageFactory();

        public static AppMessages Messages
        {
            get { return AppMessages.Messages; }
        }

        private AppMessageFactory()
            : base(MessageFactoryType.App)
        {
            // Touching the catalogue registers every message info before the classes are mapped.
            AppMessages messages = AppMessages.Messages;
            m_dicMsgTypes = MapMessageTypes();
        }
        #endregion // Singleton

        #region IMessageFactory
        public override IBaseMessage GetMessage(int iMsgTypeId)
        {
            return (IBaseMessage)Activator.CreateInstance(GetMessageType(iMsgTypeId));
        }

        /// <summary>
        /// Optional parameters after the buffer (e.g. GPSMessage's bIsCompleated) take their
        /// default values.
        /// </summary>
        public override IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer)
        {
            ConstructorInfo ctor = GetMessageType(iMsgTypeId).GetConstructors().First(IsBufferConstructor);
            object[] args = ctor.GetParameters().Select(p => p.Position == 0 ? buffer : p.DefaultValue).ToArray();

            try
            {
                return (IBaseMessage)ctor.Invoke(args);
            }
            catch (TargetInvocationException ex)
            {
                // The message's own exception (e.g. a short buffer) is passed on unchanged.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        public override int GetMessageTypeId(string sMsgTypeName)
        {
            IAppMessageInfo msgInfo = AppMessagesInfoContainer.Get(sMsgTypeName);
            if (msgInfo == null)
            {
                throw new SOLRINEXProtocolAppException(string.Format("Message type '{0}' is undefined.", sMsgTypeName));
            }

            return msgInfo.MessageTypeId;
        }

        public override string GetMessageTypeName(int iMsgTypeId)
        {
            return GetMessageInfo(iMsgTypeId).MessageTypeName;
        }
        #endregion // IMessageFactory

        #region Helpers
        private static IAppMessageInfo GetMessageInfo(int iMsgTypeId)
        {
            IAppMessageInfo msgInfo = AppMessagesInfoContainer.Get(iMsgTypeId);
            if (msgInfo == null)
            {
                throw new SOLRINEXProtocolAppException(string.Format("Message Id 0x{0:X8} is undefined.", iMsgTypeId));
            }

            return msgInfo;
        }

        private Type GetMessageType(int iMsgTypeId)
        {
            Type msgType;
            if (!m_dicMsgTypes.TryGetValue(iMsgTypeId, out msgType))
            {
                throw new SOLRINEXProtocolAppException(string.Format("Message Id 0x{0:X8} is undefined.", iMsgTypeId));
            }

            return msgType;
        }

        private static bool IsBufferConstructor(ConstructorInfo ctor)
        {
            ParameterInfo[] parameters = ctor.GetParameters();
            return parameters.Length > 0 && parameters[0].ParameterType == typeof(byte[]) && parameters.Skip(1).All(p => p.IsOptional);
        }

        /// <summary>
        /// Maps the type id of every concrete application message class to the class. Each class
        /// is built once through its parameterless constructor, which names its message info.
        /// </summary>
        private static Dictionary<int, Type> MapMessageTypes()
        {
            var dicMsgTypes = new Dictionary<int, Type>();

            foreach (Type msgType in SerializerCache.GetLoadableTypes(typeof(AppMessageFactory).Assembly))
            {
                if (msgType.IsAbstract || msgType.Namespace == null || !msgType.Namespace.StartsWith(APP_NAMESPACE) ||
                    !typeof(IBaseMessage).IsAssignableFrom(msgType) || msgType.GetConstructor(Type.EmptyTypes) == null)
                {
                    continue;
                }

                IBaseMessage msg = (IBaseMessage)Activator.CreateInstance(msgType);
                dicMsgTypes.Add(msg.MessageTypeId, msgType);
            }

            return dicMsgTypes;
        }

        #endregion // Helpers
    }
}
