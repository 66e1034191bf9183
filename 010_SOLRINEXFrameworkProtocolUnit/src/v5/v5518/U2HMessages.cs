/*
 * Extends the inherited U2H message factory with three more messages: unit health, extended binary
 * GPS and extended end of installation. The constructor registers their catalogue entries through
 * AddCommand. Each of the three factory overrides first asks the inherited chain and builds one of
 * these messages only when that call returned null, so a match further down the chain takes
 * precedence. Raw buffers and command names are matched by command id, and blank instances by
 * message type id; an input that matches nothing here or below yields null.
 */
using File = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5518
{
    /// <summary>
    /// u2h messages impl 
    /// msg: 
    ///     * unit health
    ///     * binary gps ex
    ///     * end installation ex
    /// </summary>
    internal class U2HMessages : v5515.U2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.U2HMessages Messages = v5.Messages.U2HMessages.Messages;

        internal U2HMessages()
        {
            AddCommand(Messages.UnitHealth);
            AddCommand(Messages.BinaryGPSEx);
            AddCommand(Messages.EndInstallationEx);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            IBaseMessage ret = base.GetMessageByBuffer(buffer);
            if (ret == null)
            {
                // The id is read only after the base chain has declined, so a buffer is decoded by
                // at most one constructor; a buffer whose id matches none of the three leaves ret
                // null.
                byte iCommandId = ExtractCommandId(buffer);
                if (iCommandId == Messages.UnitHealth.Command.Id)
                {
                    ret = new File.U2HUnitHealthMessage(buffer);
                }
                else if (iCommandId == Messages.BinaryGPSEx.Command.Id)
                {
                    ret = new File.U2HBinaryGpsExMessage(buffer);
                }
                else if (iCommandId == Messages.EndInstallationEx.Command.Id)
                {
                    ret = new File.U2HEndInstallationExMessage(buffer);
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
                
                if (iCommandId == Messages.UnitHealth.Command.Id)
                {
                    // msgParams must hold values boxed as exactly these types in this order: four
                    // shorts, three bytes and a DateTime. Unboxing an int into short throws
                    // InvalidCastException, and fewer than eight elements throws
                    // IndexOutOfRangeException.
                    ret = new File.U2HUnitHealthMessage(uiUnitId, (short)msgParams[0], (short)msgParams[1], (short)msgParams[2], (short)msgParams[3], (byte) msgParams[4], (byte) msgParams[5], (byte) msgParams[6], (System.DateTime) msgParams[7]);
                }
                else if (iCommandId == Messages.BinaryGPSEx.Command.Id)
                {
                    // Ten elements are read: ushort, two ints, ushort, short, ushort, two bytes
                    // and a DateTime.
                    ret = new File.U2HBinaryGpsExMessage(uiUnitId, (ushort) msgParams[0], (int) msgParams[1], (int) msgParams[2], (ushort) msgParams[3], (short) msgParams[4], (ushort) msgParams[5], (byte) msgParams[6], (byte) msgParams[7], (System.DateTime) msgParams[8]);
                }
                else if (iCommandId == Messages.EndInstallationEx.Command.Id)
                {
                    ret = new File.U2HEndInstallationExMessage(uiUnitId, (short)msgParams[0], (short)msgParams[1], (short)msgParams[2], (byte)msgParams[3], (byte)msgParams[4], (byte)msgParams[5], (byte)msgParams[6], (System.DateTime)msgParams[7]);
                }
            }
            return ret;
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage ret = base.GetMessageByMsgTypeId(iMsgTypeId);
            if (ret == null)
            {
                // Each match returns a new instance built with the parameterless constructor, not
                // a shared one.
                if (iMsgTypeId == Messages.UnitHealth.MessageTypeId)
                {
                    ret = new File.U2HUnitHealthMessage();
                }
                else if (iMsgTypeId == Messages.BinaryGPSEx.MessageTypeId)
                {
                    ret = new File.U2HBinaryGpsExMessage();
                }
                else if (iMsgTypeId == Messages.EndInstallationEx.MessageTypeId)
                {
                    ret = new File.U2HEndInstallationExMessage();
                }
            }
            return ret;
        }


    }
}
