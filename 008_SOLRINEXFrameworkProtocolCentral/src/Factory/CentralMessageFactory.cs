#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using SOLRINEX.Framework.Protocol.Base.Factory;
using SOLRINEX.Framework.Protocol.Base.Interface;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using SOLRINEX.Framework.Protocol.Central.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Message;

#endregion

namespace SOLRINEX.Framework.Protocol.Central.Factory
{
    /// <summary>
    /// Factory of the central messages (type ids 0x3xxxxxxx). The ids and names come from the
    /// [Offset] message tables (AddOns, OU, Vehicle, ...), which CentralMessageInfo.FillFields
    /// fills and registers; the message classes are found by reflection over the central message
    /// classes, each answering its id from its parameterless constructor.
    /// </summary>
    public class CentralMessageFactory : BaseMessageFactory
    {
        #region Fields

        private const string CentralNamespace = "SOLRINEX.Framework.Protocol.Central";
        private const string MessagesNamespace = "SOLRINEX.Framework.Protocol.Central.Messages";

        private readonly Dictionary<int, Type> m_MessageTypes = new Dictionary<int, Type>();

        #endregion

        #region Constructors

        private CentralMessageFactory()
            : base(MessageFactoryType.Central)
        {
            // Types the runtime cannot load (outside references that are not there) are skipped.
            Type[] types = SerializerCache.GetLoadableTypes(typeof(CentralMessageFactory).Assembly)
                .Where(t => t.Namespace != null && t.Namespace.StartsWith(CentralNamespace)).ToArray();

            // Runs the static constructor of every message table, which fills and registers its
            // infos.
            foreach (Type type in types)
            {
                if (type.Namespace.StartsWith(MessagesNamespace) && HasMessageInfoFields(type))
                {
                    RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                }
            }

            // Maps each concrete central message class to the id its parameterless constructor
            // answers.
            foreach (Type type in types)
            {
                if (type.IsAbstract || !typeof(BaseCentralMessage).IsAssignableFrom(type) ||
                    type.GetConstructor(Type.EmptyTypes) == null ||
                    type.GetConstructor(new[] { typeof(byte[]) }) == null)
                {
                    continue;
                }

                var msg = (IBaseMessage)Activator.CreateInstance(type);
                m_MessageTypes[msg.MessageTypeId] = type;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Single shared instance.
        /// </summary>
        public static CentralMessageFactory Factory { get; } = new CentralMessageFactory();

        /// <summary>
        /// The central message tables.
        /// </summary>
        public static CentralMessages Messages
        {
            get { return CentralMessages.Messages; }
        }

        #endregion

        #region IMessageFactory

        /// <summary>
        /// A new message of the type, with its default values. An unknown id throws
        /// SOLRINEXProtocolCentralException.
        /// </summary>
        public override IBaseMessage GetMessage(int iMsgTypeId)
        {
            return Create(GetMessageType(iMsgTypeId), null);
        }

        /// <summary>
        /// A message of the type, decoded from its buffer. An unknown id throws
        /// SOLRINEXProtocolCentralException.
        /// </summary>
        public override IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer)
        {
            return Create(GetMessageType(iMsgTypeId), new object[] { buffer });
        }

        public override int GetMessageTypeId(string sMsgType)
        {
            ICentralMessageInfo info = CentralMessageInfo.Get(sMsgType);
            if (info == null)
            {
                throw new SOLRINEXProtocolCentralException(string.Format("Message {0} is undefined.", sMsgType));
            }
            return info.MessageTypeId;
        }

        public override string GetMessageTypeName(int iMsgTypeId)
        {
            ICentralMessageInfo info = CentralMessageInfo.Get(iMsgTypeId);
            if (info == null)
            {
                throw Undefined(iMsgTypeId);
            }
            return info.MessageTypeName;
        }

        /// <summary>
        /// Central messages have a fixed size: the constant size of the message.
        /// </summary>
        public override int GetMessageMaxSize(int iMsgTypeId)
        {
            return GetMessage(iMsgTypeId).ConstantSize;
        }

        #endregion

        #region Methods

        private Type GetMessageType(int iMsgTypeId)
        {
            Type type;
            if (!m_MessageTypes.TryGetValue(iMsgTypeId, out type))
            {
                throw Undefined(iMsgTypeId);
            }
            return type;
        }

        private static IBaseMessage Create(Type type, object[] args)
        {
            try
            {
                return (IBaseMessage)Activator.CreateInstance(type, args);
            }
            catch (TargetInvocationException e)
            {
                // Hands on the message's own exception rather than the reflection wrapper.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static SOLRINEXProtocolCentralException Undefined(int iMsgTypeId)
        {
            return new SOLRINEXProtocolCentralException(string.Format("Message Id 0x{0:X8} is undefined.", iMsgTypeId));
        }

        private static bool HasMessageInfoFields(Type type)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(ICentralMessageInfo))
                    return true;
            }
            return false;
        }

        #endregion
    }
}
