/*
 * Packs many protocol messages into one bulk message whose inner messages are built and named
 * through MessageFactory. The base class is passed this type's name and id; the two overrides turn
 * each inner type id into a message or a name. Built from a message list, it adds them; built from
 * bytes, it stores the buffer and then parses it into fields.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using SOLRINEX.Framework.Protocol.Factory.Interface;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;

#endregion

namespace SOLRINEX.Framework.Protocol.Factory
{
    /// <summary>
    /// BulkMessage implementation.
    /// </summary>
    public class FactoryBulkMessage : BulkMessage, IFactoryBulkMessage
    {
        #region Constants

        public const string MESSAGE_TYPE_NAME = "FactoryBulk";
        /// <summary>
        /// Masking with 0x70000000 leaves 0x60000000 as the factory part, and MessageFactory
        /// matches this exact id to build or name this class.
        /// </summary>
        public static readonly int MESSAGE_TYPE_ID = 0x60000001;

        #endregion

        #region Constructors, destructor

        /// <summary>
        /// Message default ctor.
        /// </summary>
        public FactoryBulkMessage()
            : base(MESSAGE_TYPE_NAME, MESSAGE_TYPE_ID)
        {
        }

        /// <summary>
        /// Message creator with payload.
        /// </summary>
        /// <param name="messages">Messages to load.</param>
        public FactoryBulkMessage(IEnumerable<IBaseMessage> messages)
            : this()
        {
            Add(messages);
        }

        /// <summary>
        /// Message CTOR from serialized data.
        /// </summary>
        /// <param name="msgBuffer">Serialized message data.</param>
        public FactoryBulkMessage(byte[] msgBuffer)
            : this()
        {
            Buffer = msgBuffer;
            BufferToFields();
        }

        #endregion

        #region Protected methods

        protected override IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer)
        {
            // Ids that no sub-factory owns throw SOLRINEXProtocolException; the bulk id itself
            // yields a new FactoryBulkMessage, so a bulk can hold another bulk.
            return MessageFactory.GetMessage(iMsgTypeId, buffer);
        }

        protected override string GetMessageTypeName(int iMsgTypeId)
        {
            // Unknown ids throw here too; the bulk id maps back to MESSAGE_TYPE_NAME.
            return MessageFactory.GetMessageTypeName(iMsgTypeId);
        }

        #endregion
    }
}
