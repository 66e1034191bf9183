/*
 * Extends the v5930 U2H message set with the posted speed extended message. The constructor
 * registers its command. Each factory override defers to the base chain and builds the new message
 * only when the base returns null. It matches on the command id from a buffer, the command id for
 * a name and unit id, or the message type id.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Messages;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using U2HMessages = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5935
{
    internal class U2HMessages : v5930.U2HMessages
    {
        #region Constructors

        /// <summary>
        /// Adds the posted speed extended command to those inherited through v5930, which include
        /// the two live idling commands.
        /// </summary>
        internal U2HMessages()
        {
            // Posted Speed Extended Message
            AddCommand(Messages.U2HMessages.Messages.PostedSpeedExtended);
        } 
        #endregion Constructors
        #region Methods

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            IBaseMessage message = base.GetMessageByBuffer(buffer);
            if (message == null)
            {
                // Only buffers unknown to v5930 and its bases reach here. Any id other than the
                // posted speed extended one leaves message null.
                byte commandId = ExtractCommandId(buffer);

                // Posted Speed Extended Message 
                if (commandId == Messages.U2HMessages.Messages.PostedSpeedExtended.Command.Id)
                    message = new U2HPostedSpeedExtendedEventMessage(buffer);
            }
            return message;
        }

        /// <summary>
        /// msgParams must be given in a fixed order: session number, speed limit, speed limit type
        /// and event type, then start, max and end location. A wrong type makes the casts throw.
        /// </summary>
        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            IBaseMessage message = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);
            if (message == null)
            {
                // Items are unboxed with direct casts. Item 0 must be a boxed ushort and items 1
                // to 3 boxed bytes; a boxed int such as 5 throws InvalidCastException, unlike the
                // Convert calls in v5930. Items 4 to 6 must be ILocation or null.
                byte commandId = GetCommandId(sCommandName, uiUnitId);
                // Posted Speed Extended Message 
                if (commandId == Messages.U2HMessages.Messages.PostedSpeedExtended.Command.Id)
                    message = new U2HPostedSpeedExtendedEventMessage(uiUnitId, 
                                                    (ushort)msgParams[0], //iUnitSessionNumber, 
                                                    (byte)msgParams[1], //iVFiltered, 
                                                    (byte)msgParams[2], //iAvgVFiltered, 
                                                    (byte)msgParams[3], //iMaxVFiltered, 
                                                    (SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H.ILocation)msgParams[4], //startLocation, 
                                                    (SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H.ILocation)msgParams[5], //endLocation, 
                                                    (SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H.ILocation)msgParams[6]); //worstLocation);
            }
            return message;
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage message = base.GetMessageByMsgTypeId(iMsgTypeId);
            if (message == null)
            {
                // Posted Speed Extended Message 
                if (iMsgTypeId == Messages.U2HMessages.Messages.PostedSpeedExtended.MessageTypeId)
                    message = new U2HPostedSpeedExtendedEventMessage();
            }
            return message;
        }

        #endregion Methods
    }
}
