#region Using Directives

using System.Diagnostics.CodeAnalysis;

using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;

#endregion

namespace SOLRINEX.Framework.Protocol.Factory
{
    /// <summary>
    /// Class implements interface to solriNex Server message de-serializer
    /// </summary>
    public class FactoryMessageDeserializer : MessageDeserializer
    {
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
