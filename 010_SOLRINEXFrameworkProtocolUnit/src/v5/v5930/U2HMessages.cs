/*
 * Extends the v5928 U2H message set with two live idling messages, an event and a status. The
 * constructor registers both commands. Each factory override asks the base chain first and builds
 * a new message only when the base returns null, so messages known to older versions keep
 * priority. A message is found by the command id read from a raw buffer, by command name plus unit
 * id with a parameter array, or by message type id for an empty instance.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Messages;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using U2HMessages = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5930
{
    internal class U2HMessages:v5928.U2HMessages
    {
        #region Constructors

        /// <summary>
        /// Adds the two live idling commands to the ones already registered by the v5928
        /// constructor chain.
        /// </summary>
        internal U2HMessages()
        {
            // Live Idling Event Message 
            AddCommand(Messages.U2HMessages.Messages.LiveIdlingEvent);
            // Live Idling Status Message 
            AddCommand(Messages.U2HMessages.Messages.LiveIdlingStatus);
        } 
        
        #endregion Constructors

        #region Methods

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            IBaseMessage message = base.GetMessageByBuffer(buffer);

            if (message == null)
            {
                // Only buffers the base chain returned null for reach here. An id that matches
                // neither live idling command leaves message null.
                byte commandId = ExtractCommandId(buffer);

                // Live Idling Event Message 
                if (commandId == Messages.U2HMessages.Messages.LiveIdlingEvent.Command.Id)
                    message = new U2HLiveIdlingEventMessage(buffer);

                // Live Idling Status Message 
                if (commandId == Messages.U2HMessages.Messages.LiveIdlingStatus.Command.Id)
                    message = new U2HLiveIdlingStatusMessage(buffer);
            }

            return message;
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            IBaseMessage message = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);

            if (message == null)
            {
                // Status expects four items: bit map, sensors, speed and time stamp. Event expects
                // five: state, type, time, distance and an ILocation. Numbers go through Convert,
                // so out-of-range values throw; for example, a type of 300 throws
                // OverflowException. Too few items throws IndexOutOfRangeException.
                byte commandId = GetCommandId(sCommandName, uiUnitId);

                // Live Idling Status Message
                if (commandId == Messages.U2HMessages.Messages.LiveIdlingStatus.Command.Id)
                    message = new U2HLiveIdlingStatusMessage(uiUnitId,
                        Convert.ToUInt16(msgParams[0]), //iUnitEventBitMap, 
                        Convert.ToUInt16(msgParams[1]), //iSensors, 
                        Convert.ToUInt16(msgParams[2]), //iSpeed,
                        Convert.ToDateTime(msgParams[3]) //timeStamp
                        );

                // Live Idling Event Message
                if (commandId == Messages.U2HMessages.Messages.LiveIdlingEvent.Command.Id)
                    message = new U2HLiveIdlingEventMessage(uiUnitId,
                        Convert.ToUInt16(msgParams[0]), //iLiveIdlingState, 
                        Convert.ToByte(msgParams[1]), //iLiveIdlingType, 
                        Convert.ToUInt16(msgParams[2]), //iLiveIdlingTime,
                        Convert.ToUInt16(msgParams[3]), //iDistance,
                        (SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H.ILocation)msgParams[4]);
                //live idling notification location
            }

            return message;
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage message = base.GetMessageByMsgTypeId(iMsgTypeId);

            // A matching type id yields an instance from the parameterless constructor; any other
            // id keeps the null from the base.
            if (message == null)
            {

                // Live Idling Message
                if (iMsgTypeId == Messages.U2HMessages.Messages.LiveIdlingStatus.MessageTypeId)
                    message = new U2HLiveIdlingStatusMessage();
                else if (iMsgTypeId == Messages.U2HMessages.Messages.LiveIdlingEvent.MessageTypeId)
                    message = new U2HLiveIdlingEventMessage();

            }
            return message;
        }

        #endregion Methods 
    }
}
