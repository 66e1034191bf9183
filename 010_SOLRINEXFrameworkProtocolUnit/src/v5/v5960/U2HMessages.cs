/*
 * Extends the v5936 U2H message set with three collision detection messages: a report and two data
 * messages. The constructor registers their commands on top of the inherited ones. Each factory
 * override first asks the base chain, which already covers the live idling and posted speed
 * extended messages. Only when that returns null does it build a collision message, chosen by the
 * command id read from a buffer, the command id found for a name and unit id, or the message type
 * id. Anything still unmatched comes back as null.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Messages;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using U2HMessages = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages;
 
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5960
{
    internal class U2HMessages:v5936.U2HMessages
    {
        #region Constructors

        /// <summary>
        /// Runs after the v5936 and older constructors, so these three commands join every command
        /// registered further up the chain.
        /// </summary>
        internal U2HMessages()
        {
            // Collision Detection Status Message 
            AddCommand(Messages.U2HMessages.Messages.CollisionDetectionReport);
            // Collision Detection Data1 Message 
            AddCommand(Messages.U2HMessages.Messages.CollisionDetectionData1);
            // Collision Detection Data2 Message 
            AddCommand(Messages.U2HMessages.Messages.CollisionDetectionData2);
        } 
        
        #endregion Constructors

        #region Methods

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            // Older versions parse first, so a command id known to both an older set and this one
            // is served by the older set.
            IBaseMessage message = base.GetMessageByBuffer(buffer);

            if (message == null)
            {
                // Reached only for buffers the base chain returned null for. The command id picks
                // one of the three message types, and each one parses the buffer itself. An
                // unknown id leaves message null.
                byte commandId = ExtractCommandId(buffer);

                // Collision Detection Report Message 
                if (commandId == Messages.U2HMessages.Messages.CollisionDetectionReport.Command.Id)
                    message = new U2HCollisionDetectionReportMessage(buffer);

                // Collision Detection Data1 Message 
                if (commandId == Messages.U2HMessages.Messages.CollisionDetectionData1.Command.Id)
                    message = new U2HCollisionDetectionData1Message(buffer);

                // Collision Detection Data2 Message 
                if (commandId == Messages.U2HMessages.Messages.CollisionDetectionData2.Command.Id)
                    message = new U2HCollisionDetectionData2Message(buffer);
            }

            return message;
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            IBaseMessage message = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);

            if (message == null)
            {
                // The msgParams layout depends on the command. Report takes ten numeric items,
                // then an ILocation at index 10. Data1 takes twelve items, with byte arrays at 6
                // to 9 and a DateTime at 11. Data2 takes seven items, with byte arrays at 3 to 5
                // and a DateTime at 6. Numbers go through Convert, so boxed ints and numeric
                // strings are accepted but out-of-range values throw; for example,
                // Convert.ToByte(300) raises OverflowException. Byte array and location items use
                // direct casts and must be that type or null. Too few items throws
                // IndexOutOfRangeException.
                byte commandId = GetCommandId(sCommandName, uiUnitId);

                // Collision Detection Message
                if (commandId == Messages.U2HMessages.Messages.CollisionDetectionReport.Command.Id)
                    message = new U2HCollisionDetectionReportMessage(uiUnitId, 
                        Convert.ToUInt16(msgParams[0]), //iUnitSessionNumber, 
                        Convert.ToUInt16(msgParams[1]), //iEventNumber, 
                        Convert.ToByte(msgParams[2]), //collisionType 
                        Convert.ToByte(msgParams[3]), //Mode 
                        Convert.ToUInt16(msgParams[4]), //dataBlockLength1 
                        Convert.ToUInt16(msgParams[5]), //dataBlockLength2 
                        Convert.ToUInt16(msgParams[6]), //triggerLocationLatency 
                        Convert.ToUInt16(msgParams[7]), //triggerAccelerationLatency 
                        Convert.ToInt16(msgParams[8]), //triggerAccelerationSum 
                        Convert.ToInt16(msgParams[9]), //triggerThreshold 
                        (SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H.ILocation)msgParams[10]
                        ); //location 

                // Collision Detection Data1 Message
                if (commandId == Messages.U2HMessages.Messages.CollisionDetectionData1.Command.Id)
                    message = new U2HCollisionDetectionData1Message(uiUnitId,
                        Convert.ToUInt16(msgParams[0]), //iUnitSessionNumber, 
                        Convert.ToUInt16(msgParams[1]), //iEventNumber, 
                        Convert.ToByte(msgParams[2]), //data
                        Convert.ToInt16(msgParams[3]), //sampleFirstX
                        Convert.ToInt16(msgParams[4]), //sampleFirstY
                        Convert.ToInt16(msgParams[5]), //sampleFirstZ
                        (Byte[])msgParams[6], //sampleDataX
                        (Byte[])msgParams[7], //sampleDataY
                        (Byte[])msgParams[8], //sampleDataZ
                        (Byte[])msgParams[9], //sample10thDegreeX
                        Convert.ToByte(msgParams[10]), //lastPacket
                        Convert.ToDateTime(msgParams[11]) //timestamp
                        );

                // Collision Detection Data2 Message
                if (commandId == Messages.U2HMessages.Messages.CollisionDetectionData2.Command.Id)
                    message = new U2HCollisionDetectionData2Message(uiUnitId,
                        Convert.ToUInt16(msgParams[0]), //iUnitSessionNumber,
                        Convert.ToUInt16(msgParams[1]), //iEventNumber, 
                        Convert.ToByte(msgParams[2]), //data
                        (Byte[])msgParams[3], //sample10thDegreeY
                        (Byte[])msgParams[4], //sample10thDegreeZ
                        (Byte[])msgParams[5], //sample80thDegreeX
                        Convert.ToDateTime(msgParams[6]) //timestamp
                        );
            }

            return message;
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage message = base.GetMessageByMsgTypeId(iMsgTypeId);

            // Each matching type id yields an instance from the parameterless constructor; any
            // other id keeps the null returned by the base chain.
            if (message == null)
            {
                // Collision Detection Status Message
                if (iMsgTypeId == Messages.U2HMessages.Messages.CollisionDetectionReport.MessageTypeId)
                    message = new U2HCollisionDetectionReportMessage();

                // Collision Detection Data1 Message
                if (iMsgTypeId == Messages.U2HMessages.Messages.CollisionDetectionData1.MessageTypeId)
                    message = new U2HCollisionDetectionData1Message();

                // Collision Detection Data2 Message
                if (iMsgTypeId == Messages.U2HMessages.Messages.CollisionDetectionData2.MessageTypeId)
                    message = new U2HCollisionDetectionData2Message();

            }

            return message;
        }



        #endregion Methods
    }
}
