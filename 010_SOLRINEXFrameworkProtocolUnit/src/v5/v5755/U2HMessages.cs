using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5755
{
    /// <summary>
    /// Holds a collection of the <code>U2HMessage</code>
    /// Created this class to encapsulate work done during code startup (mainly resetting messages' binary data to track)
    /// </summary>
    class U2HMessages : SOLRINEX.Framework.Protocol.Unit.v5.v5749.U2HMessages
    {
        //CTOR
        internal U2HMessages()
            : base()
        {
            // Trip health is first registered at this level; the revisions derived from it add it
            // again.
            AddCommand(Messages.U2HMessages.Messages.TripHealth);
        }//CTOR

        /// <summary>
        /// Returns a <code>IBaseMessage</code> object of the expected type given the buffer
        /// </summary>
        /// <param name="buffer"><code>Byte Array</code> representing the <code>IBaseMessage</code> data</param>
        /// <returns><code>IBaseMessage</code> object</returns>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            // The base decoders keep priority, so trip health is used only when they return null.
            IBaseMessage baseMessage = base.GetMessageByBuffer(buffer);

            // Any other unknown command id returns null to the caller.
            if (null == baseMessage && ExtractCommandId(buffer) == Messages.U2HMessages.Messages.TripHealth.Command.Id)
            {
                baseMessage = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HTripHealthMessage(buffer);
            }//if
            return baseMessage;
        }//GetMessageByBuffer

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage baseMessage = base.GetMessageByMsgTypeId(iMsgTypeId);

            if (null == baseMessage && iMsgTypeId == Messages.U2HMessages.Messages.TripHealth.MessageTypeId)
            {
                baseMessage = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HTripHealthMessage();
            }//if
            return baseMessage;
        }//GetMessageByMsgTypeId

    }//class U2HMessages
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5755
