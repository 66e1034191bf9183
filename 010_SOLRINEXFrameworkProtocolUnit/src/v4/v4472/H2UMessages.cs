/*
 * Builds host-to-unit messages for firmware 4472, choosing the message class from a command name,
 * a received buffer or a message type id. Commands come from the shared v4 catalogue, and the
 * constructor registers three of them. The parameter table from the constructor resolves names for
 * parameter read and write messages.
 */
#region USING DIRECTIVES

using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Interface;

using SOLRINEX.Framework.Protocol.Unit.v4.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v4.Messages;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;


#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v4.v4472
{
    public class H2UMessages : BaseH2UMessages
    {
        // The catalogue entries; members win over the namespace v4.Messages in name lookup.
        private static readonly IUnitMessageInfo Ack = v4.Messages.H2UMessages.Messages.Ack;
        private static readonly IUnitMessageInfo Bias = v4.Messages.H2UMessages.Messages.Bias;
        private static readonly IUnitMessageInfo SetRTC = v4.Messages.H2UMessages.Messages.SetRTC;
        private static readonly IUnitMessageInfo Write = v4.Messages.H2UMessages.Messages.Write;
        private static readonly IUnitMessageInfo Read = v4.Messages.H2UMessages.Messages.Read;

        #region CONSTRUCTORS

        /// <summary>
        /// Only Ack, Bias and SetRTC are added. Write and Read are reached only through
        /// GetMessageByMsgTypeId and the parameter methods.
        /// </summary>
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            //Commands
            AddCommand(Ack.Command);
            AddCommand(Bias.Command);
            AddCommand(SetRTC.Command);
        }

        #endregion

        #region IH2UMessagesFactory Members

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            byte commandId = GetCommandId(sCommandName);
            IBaseMessage result = null;

            // A name matching none of the three commands leaves the result null. SetRTC needs a
            // DateTime as the first extra argument, or the cast or index fails.
            if (commandId == Ack.Command.Id)
                result = new H2UAckMessage(uiUnitId);
            else if (commandId == Bias.Command.Id)
                result = new H2UBiasMessage(uiUnitId);
            else if (commandId == SetRTC.Command.Id)
                result = new H2USetRTCMessage(uiUnitId, (DateTime)msgParams[0]);
            
            return result;
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            //Extract the message command from the buffer
            byte commandId = ExtractCommandId(buffer);

            // Unsupported ids return null before any class is chosen.
            if (!IsCommandSupported(commandId))
                return null;

            if (commandId == Ack.Command.Id)
                return new H2UAckMessage(buffer);
            else if (commandId == Bias.Command.Id)
                return new H2UBiasMessage(buffer);
            else if (commandId == SetRTC.Command.Id)
                return new H2USetRTCMessage(buffer);

            return null;
        }

        /// <summary>
        /// This lookup covers Ack, Write, Read and SetRTC but not Bias. Ack is created with unit id
        /// 0.
        /// </summary>
        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            if (iMsgTypeId == Ack.MessageTypeId)
                return new H2UAckMessage(0u);
            else if (iMsgTypeId == Write.MessageTypeId)
                return new H2UWriteMessage();
            else if (iMsgTypeId == Read.MessageTypeId)
                return new H2UReadMessage();
            else if (iMsgTypeId == SetRTC.MessageTypeId)
                return new H2USetRTCMessage();
            
            return null;
        }

        /// <summary>
        /// The unit id is not used. The parameter comes from the write lookup, while reads use
        /// GetParam.
        /// </summary>
        public override IBaseMessage WriteMessageByParamName(uint uiUnitId, string sParamName, object value, bool bReloadFromFlash)
        {
            IUnitParameter oParam = UnitParameters.GetWriteParam(sParamName);
            H2UWriteUnitParameterMessage message = new H2UWriteUnitParameterMessage(oParam, value, bReloadFromFlash);

            return message;
        }

        public override IBaseMessage ReadMessageByParamName(uint uiUnitId, string sParamName)
        {
            IUnitParameter oParam = UnitParameters.GetParam(sParamName);
            H2UReadUnitParameterMessage message = new H2UReadUnitParameterMessage(oParam);

            return message;
        }

        #endregion
    }
}
