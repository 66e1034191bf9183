using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5788
{
    /// <summary>
    /// Holds a collection of the <code>U2HMessage</code>
    /// Created this class to encapsulate work done during code startup (mainly resetting messages' binary data to track)
    /// </summary>
    class U2HMessages : v5783.U2HMessages
    {
        //CTOR
        internal U2HMessages()
            : base()
        {
            // Registers the panic-button command so that the collection knows about it; the
            // factory methods below build its message object.
            AddCommand(Messages.U2HMessages.Messages.PanicButton);
        }//CTOR

        /// <summary>
        /// Returns a <code>IBaseMessage</code> object of the expected type given the buffer
        /// </summary>
        /// <param name="buffer"><code>Byte Array</code> representing the <code>IBaseMessage</code> data</param>
        /// <returns><code>IBaseMessage</code> object</returns>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            // The inherited decoders are tried first, and the panic-button message is built only
            // when none of them returns a message.
            IBaseMessage baseMessage = base.GetMessageByBuffer(buffer);

            // The panic-button message is chosen by the command id in the buffer. Any other
            // unknown id still gives null.
            if (null == baseMessage && ExtractCommandId(buffer) == Messages.U2HMessages.Messages.PanicButton.Command.Id)
            {
                baseMessage = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HPanicButtonMessage(buffer);
            }//if
            return baseMessage;
        }//GetMessageByBuffer

        /// <summary>
        /// Returns the specified object as an <code>IBaseMessage</code>
        /// </summary>
        /// <param name="sCommandName">command name of the object to get</param>
        /// <param name="uiUnitId">the unit id to use</param>
        /// <param name="msgParams">Params in the same order as would occur in the data payload</param> 
        /// <returns><code>IBaseMessage</code> object</returns>
        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            // Delegates first; the panic-button build below is used only when the base returns
            // null.
            IBaseMessage returnMsg = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);

            // msgParams must hold eleven entries, from index 0 to 10, in payload order. Index 4
            // must already be a byte array. Too few entries, or values Convert cannot change,
            // throw an exception here.
            if (null == returnMsg && GetCommandId(sCommandName, uiUnitId) == Messages.U2HMessages.Messages.PanicButton.Command.Id)
            {
                returnMsg = new Messages.U2H.U2HPanicButtonMessage(
                    uiUnitId,
                    Convert.ToUInt16(msgParams[0]),
                    Convert.ToByte(msgParams[1]),
                    Convert.ToUInt16(msgParams[2]),
                    Convert.ToByte(msgParams[3]),
                    (byte[])msgParams[4],
                    Convert.ToInt32(msgParams[5]),
                    Convert.ToInt32(msgParams[6]),
                    Convert.ToUInt16(msgParams[7]),
                    Convert.ToInt16(msgParams[8]),
                    Convert.ToDateTime(msgParams[9])
                    );
            }//if
            return returnMsg;
        }//GetMessageByCommandName

        /// <summary>
        /// Returns the <code>Map</code> of possible messages that can come from a Unit
        /// </summary>
        /// <param name="iMsgTypeId">the msg type id</param>
        /// <returns>the specified object as an <code>IBaseMessage</code></returns>
        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            // Matched by message type id, not by command id, and the message is built empty, with
            // nothing read from a buffer.
            IBaseMessage baseMessage = base.GetMessageByMsgTypeId(iMsgTypeId);

            if (null == baseMessage && iMsgTypeId == Messages.U2HMessages.Messages.PanicButton.MessageTypeId)
            {
                baseMessage = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HPanicButtonMessage();
            }//if
            return baseMessage;
        }//GetMessageByMsgTypeId
    }//class U2HMessages
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5788
