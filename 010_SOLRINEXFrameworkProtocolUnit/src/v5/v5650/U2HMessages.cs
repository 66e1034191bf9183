/*
 * Adds the ME event family (headway, lane departure, forward collision, tampering, pedestrian
 * collision) and real-time GPS to the inherited U2H factory. The constructor registers all six
 * entries. Every override asks the base chain first and falls back to these tests only when that
 * yields null. Since each level delegates before testing its own ids, a call on this class walks
 * down to the oldest level and returns back up through each one.
 */
using File = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5650
{
    internal class U2HMessages : v5642.U2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.U2HMessages Messages = v5.Messages.U2HMessages.Messages;

        internal U2HMessages()
        {
            // Entries come from the static Messages field, which C# initialises before this
            // constructor first runs.
            AddCommand(Messages.MEHeadway);
            AddCommand(Messages.MELaneDeparture);
            AddCommand(Messages.MEForwardCollision);
            AddCommand(Messages.METampering);
            AddCommand(Messages.MEPedestrianCollision);
            AddCommand(Messages.RealTimeGPS);
        }

        /// <summary>
        /// Trace: for a unit health buffer the base call reaches v5518, which builds
        /// U2HUnitHealthMessage; v5642 and this level see a non-null result and return it without
        /// reading the command id.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            IBaseMessage ret = base.GetMessageByBuffer(buffer);
            if (ret == null)
            {
                // The command id is extracted at most once per call, and only after every older
                // level has declined the buffer.
                byte iCommandId = ExtractCommandId(buffer);
                if (iCommandId == Messages.MEHeadway.Command.Id)
                {
                    ret = new File.U2HMEHeadwayMessage(buffer);
                }
                else if (iCommandId == Messages.MELaneDeparture.Command.Id)
                {
                    ret = new File.U2HMELaneDepartureMessage(buffer);
                }
                else if (iCommandId == Messages.MEForwardCollision.Command.Id)
                {
                    ret = new File.U2HMEForwardCollisionMessage(buffer);
                }
                else if (iCommandId == Messages.METampering.Command.Id)
                {
                    ret = new File.U2HMETamperingMessage(buffer);
                }
                else if (iCommandId == Messages.MEPedestrianCollision.Command.Id)
                {
                    ret = new File.U2HMEPedestrianCollisionMessage(buffer);
                }
                else if (iCommandId == Messages.RealTimeGPS.Command.Id)
                {
                    ret = new File.U2HRealTimeGPSMessage(buffer);
                }
            }
            // ret stays null if the id matched none of the six tests.
            return ret;
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            IBaseMessage ret = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);
            if (ret == null)
            {
                byte iCommandId = GetCommandId(sCommandName, uiUnitId);
                if (iCommandId == Messages.MEHeadway.Command.Id)
                {
                    // Eleven elements are read: ushort, three bytes, short, ushort, two bytes and
                    // two ILocation values. This is the longest layout at this level, so a short
                    // array throws IndexOutOfRangeException.
                    ret = new File.U2HMEHeadwayMessage(uiUnitId, (ushort) msgParams[0], (byte) msgParams[1], (byte) msgParams[2], (byte) msgParams[3], (short) msgParams[4], (ushort) msgParams[5], (byte) msgParams[6], (byte) msgParams[7], (ILocation) msgParams[8], (ILocation) msgParams[9]);
                }
                else if (iCommandId == Messages.MELaneDeparture.Command.Id)
                {
                    // Six elements are read: a ushort, four bytes and one ILocation.
                    ret = new File.U2HMELaneDepartureMessage(uiUnitId, (ushort) msgParams[0], (byte) msgParams[1], (byte) msgParams[2], (byte) msgParams[3], (byte) msgParams[4], (ILocation)msgParams[5]);
                }
                else if (iCommandId == Messages.MEForwardCollision.Command.Id)
                {
                    // Forward collision, tampering and pedestrian collision share one layout: a
                    // ushort, three bytes and an ILocation, five elements in all.
                    ret = new File.U2HMEForwardCollisionMessage(uiUnitId, (ushort) msgParams[0], (byte) msgParams[1], (byte) msgParams[2], (byte)msgParams[3], (ILocation)msgParams[4]);
                }
                else if (iCommandId == Messages.METampering.Command.Id)
                {
                    ret = new File.U2HMETamperingMessage(uiUnitId, (ushort) msgParams[0], (byte) msgParams[1], (byte) msgParams[2], (byte)msgParams[3], (ILocation)msgParams[4]);
                }
                else if (iCommandId == Messages.MEPedestrianCollision.Command.Id)
                {
                    ret = new File.U2HMEPedestrianCollisionMessage(uiUnitId, (ushort) msgParams[0], (byte) msgParams[1], (byte) msgParams[2], (byte) msgParams[3], (ILocation) msgParams[4]);
                }
            }
            // Null if neither the base chain nor any branch above produced a message.
            return ret;
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage ret = base.GetMessageByMsgTypeId(iMsgTypeId);
            if (ret == null)
            {
                // Six type ids are tested, real-time GPS last; each match constructs a fresh empty
                // instance.
                if (iMsgTypeId == Messages.MEHeadway.MessageTypeId)
                {
                    ret = new File.U2HMEHeadwayMessage();
                }
                else if (iMsgTypeId == Messages.MELaneDeparture.MessageTypeId)
                {
                    ret = new File.U2HMELaneDepartureMessage();
                }
                else if (iMsgTypeId == Messages.MEForwardCollision.MessageTypeId)
                {
                    ret = new File.U2HMEForwardCollisionMessage();
                }
                else if (iMsgTypeId == Messages.METampering.MessageTypeId)
                {
                    ret = new File.U2HMETamperingMessage();
                }
                else if (iMsgTypeId == Messages.MEPedestrianCollision.MessageTypeId)
                {
                    ret = new File.U2HMEPedestrianCollisionMessage();
                }
                else if (iMsgTypeId == Messages.RealTimeGPS.MessageTypeId)
                {
                    ret = new File.U2HRealTimeGPSMessage();
                }
            }
            return ret;
        }


    }
}
