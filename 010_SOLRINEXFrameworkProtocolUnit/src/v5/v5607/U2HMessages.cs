/*
 * Adds RF node health and posted speed events to the inherited U2H factory. The constructor
 * registers both catalogue entries. Each override defers to the base chain first and tests these
 * two ids only when the base returned null; otherwise the result stays null.
 */
using File = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5607
{
    /// <summary>
    /// u2h messages impl. 
    /// msg:
    /// posted speed
    /// RF node health
    /// </summary>
    internal class U2HMessages : v5540.U2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.U2HMessages Messages = v5.Messages.U2HMessages.Messages;

        internal U2HMessages()
        {
            AddCommand(Messages.RfNodeHealth);
            AddCommand(Messages.PostedSpeed);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            IBaseMessage ret = base.GetMessageByBuffer(buffer);
            if (ret == null)
            {
                // Example: a posted speed buffer falls through the base chain, fails the RF node
                // health test and is parsed by U2HPostedSpeedEventMessage.
                byte iCommandId = ExtractCommandId(buffer);
                if (iCommandId == Messages.RfNodeHealth.Command.Id)
                {
                    ret = new File.U2HRFNodeHealthMessage(buffer);
                }
                else if (iCommandId == Messages.PostedSpeed.Command.Id)
                {
                    ret = new File.U2HPostedSpeedEventMessage(buffer);
                }
            }
            return ret;
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            IBaseMessage ret = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);
            if (ret == null)
            {
                byte iCommandId = GetCommandId(sCommandName, uiUnitId);
                if (iCommandId == Messages.RfNodeHealth.Command.Id)
                {
                    // Layout is ushort, string, ILocation, with uiUnitId passed separately. Boxed
                    // values must match these types exactly, or unboxing throws
                    // InvalidCastException.
                    ret = new File.U2HRFNodeHealthMessage(uiUnitId, (ushort) msgParams[0], (string) msgParams[1], (ILocation) msgParams[2]);
                }
                else if (iCommandId == Messages.PostedSpeed.Command.Id)
                {
                    // Six elements are read: a ushort, two bytes and three ILocation values. Only
                    // the ILocation slots may hold null.
                    ret = new File.U2HPostedSpeedEventMessage(uiUnitId, (ushort)msgParams[0], (byte)msgParams[1], (byte)msgParams[2], (ILocation)msgParams[3], (ILocation)msgParams[4], (ILocation)msgParams[5]);
                }
            }
            return ret;
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage ret = base.GetMessageByMsgTypeId(iMsgTypeId);
            if (ret == null)
            {
                // The match is on the message type id, not the command id, so this path never
                // reads a buffer.
                if (iMsgTypeId == Messages.RfNodeHealth.MessageTypeId)
                {
                    ret = new File.U2HRFNodeHealthMessage();
                }
                else if (iMsgTypeId == Messages.PostedSpeed.MessageTypeId)
                {
                    ret = new File.U2HPostedSpeedEventMessage();
                }
            }
            return ret;
        }


    }
}
