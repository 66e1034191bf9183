#region Using Directives

using System.Diagnostics.CodeAnalysis;
using System.IO;

using SOLRINEX.Framework.Protocol.Base.Factory;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;

#endregion

namespace SOLRINEX.Framework.Protocol.Factory
{
    /// <summary>
    /// Class implements interface to solriNex Server message de-serializer
    /// </summary>
    public class FactoryMessageDeserializer : MessageDeserializer, IDeserialize
    {
        #region Constructor

        /// <summary>
        /// Registers itself for the Factory group's type ids (the factory bulk), as the App, Unit
        /// and Central factories register themselves, so SOLRINEXXmlSerializer can build their
        /// XML serializers.
        /// </summary>
        public FactoryMessageDeserializer()
        {
            BaseMessageFactory.Register(MessageFactoryType.Factory, this);
        }

        #endregion

        #region IDeserialize Members

        /// <summary>
        /// Reads a framed binary message.
        /// </summary>
        public IBaseMessage Deserialize(int iMsgType, Stream stream)
        {
            return Deserialize(iMsgType, stream, MessageSerialazationType.Binary);
        }

        public IBaseMessage GetMessage(int iMsgType)
        {
            return MessageFactory.GetMessage(iMsgType);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// The base deserializer asks for these three lookups by type id; each one goes through
        /// MessageFactory, so the routing of type ids is kept in one place.
        /// </summary>
        protected override int GetMessageMaxSize(int iMsgTypeId)
        {
            return MessageFactory.GetMessageMaxSize(iMsgTypeId);
        }

        protected override string GetMessageTypeName(int iMsgTypeId)
        {
            return MessageFactory.GetMessageTypeName(iMsgTypeId);
        }

        protected override IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer)
        {
            // Any id that no sub-factory owns and that is not the bulk id ends in a
            // SOLRINEXProtocolException from MessageFactory.
            return MessageFactory.GetMessage(iMsgTypeId, buffer);
        }
        #endregion
    }
}
