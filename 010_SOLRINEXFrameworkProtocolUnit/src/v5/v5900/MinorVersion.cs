using SOLRINEX.Framework.Protocol.Unit.Factory;
using System;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5900
{
    internal class H2UMessages : SOLRINEX.Framework.Protocol.Unit.v5.v5417.H2UMessages
    {
        /// <summary>
        /// Registers the three added commands after the v5417 base constructor has run.
        /// </summary>
        internal H2UMessages(Interface.Parameters.IUnitParameters unitParameters)
            : base(unitParameters)
        {
            AddCommand(Messages.H2UMessages.Messages.VSP.Command);
            AddCommand(Messages.H2UMessages.Messages.RegisterUnitIMEIAck.Command);
            AddCommand(Messages.H2UMessages.Messages.InitDownload.Command);
        }

        #region Overrides of BaseMessages

        public override Framework.Protocol.Base.Interface.Message.IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            var baseMessage = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);
            if (baseMessage != null)
                return baseMessage;

            var commandId = GetCommandId(sCommandName);
            if (commandId == Messages.H2UMessages.Messages.VSP.Command.Id)
            {
                // Fewer than two parameters throws SOLRINEXProtocolException, and any extra
                // parameters are ignored.
                if (msgParams.Length < 2)
                    throw new Base.Interface.Exceptions.SOLRINEXProtocolException(string.Format(FMT_INSUFFICIENT_NUMBER_OF_PARAMETERS, Messages.H2UMessages.Messages.VSP.Command.Name, 2, msgParams.Length));
                // The first value must be a boxed ushort exactly, so a boxed int 5 throws
                // InvalidCastException when it is unboxed; the second value is the IMSI string.
                var usUdpSessionNumber = (ushort) msgParams[0];
                var sImsi = (string)msgParams[1];
                baseMessage = new H2UVSPMessage(uiUnitId, usUdpSessionNumber, sImsi);
            }
            else if (commandId == Messages.H2UMessages.Messages.RegisterUnitIMEIAck.Command.Id)
            {
                if (msgParams.Length < 2)
                    throw new Base.Interface.Exceptions.SOLRINEXProtocolException(string.Format(FMT_INSUFFICIENT_NUMBER_OF_PARAMETERS, Messages.H2UMessages.Messages.RegisterUnitIMEIAck.Command.Name, 3, msgParams.Length));
                // Expects the IMSI as a byte array and the status code as a boxed int.
                var baImsi = (byte[])msgParams[0];
                int statusCode = (int)msgParams[1];
                baseMessage = new H2URegisterUnitIMEIAckMessage(baImsi, statusCode);
            }   
            else if (commandId == Messages.H2UMessages.Messages.InitDownload.Command.Id)
            {
                // InitDownload needs four values in order: download type, session id, address and
                // file name.
                if (msgParams.Length < 4)
                    throw new Base.Interface.Exceptions.SOLRINEXProtocolException(string.Format(FMT_INSUFFICIENT_NUMBER_OF_PARAMETERS, Messages.H2UMessages.Messages.InitDownload.Command.Name, 4, msgParams.Length));
                var sDownloadType = (string)msgParams[0];
                // A null session id is allowed and becomes 0; any non-null value must be a boxed
                // ushort.
                ushort usInitFotaSessionId = 0;
                if (msgParams[1] != null)
                    usInitFotaSessionId = (ushort)msgParams[1];
                var sAddress = (string)msgParams[2];
                var sFile = (string)msgParams[3];
                baseMessage = new H2UInitDownloadMessage(uiUnitId, sDownloadType, usInitFotaSessionId, sAddress, sFile);
            }

            return baseMessage;
        }

        public override Framework.Protocol.Base.Interface.Message.IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            var baseMessage = base.GetMessageByBuffer(buffer);
            if (baseMessage != null)
                return baseMessage;
            // A buffer id that matches none of the three added commands leaves baseMessage null,
            // and null is returned as is.
            var commandId = ExtractCommandId(buffer);
            if (commandId == Messages.H2UMessages.Messages.VSP.Command.Id)
            {
                baseMessage = new H2UVSPMessage(buffer);
            }
            else if (commandId == Messages.H2UMessages.Messages.RegisterUnitIMEIAck.Command.Id)
            {
                baseMessage = new H2URegisterUnitIMEIAckMessage(buffer);
            }
            else if (commandId == Messages.H2UMessages.Messages.InitDownload.Command.Id)
            {
                baseMessage = new H2UInitDownloadMessage(buffer);
            }

            return baseMessage;
        }

        public override Framework.Protocol.Base.Interface.Message.IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            var baseMessage = base.GetMessageByMsgTypeId(iMsgTypeId);
            if (baseMessage == null)
            {
                // Each match creates a message through its parameterless constructor.
                if (iMsgTypeId == Messages.H2UMessages.Messages.InitDownload.MessageTypeId)
                    baseMessage = new H2UInitDownloadMessage();
                if (iMsgTypeId == Messages.H2UMessages.Messages.VSP.MessageTypeId)
                    baseMessage = new H2UVSPMessage();
                if (iMsgTypeId == Messages.H2UMessages.Messages.RegisterUnitIMEIAck.MessageTypeId)
                    baseMessage = new H2URegisterUnitIMEIAckMessage();
            }

            return baseMessage;
        }

        #endregion // Overrides of BaseMessages
    }

    public class MinorVersion : BaseMinorVersion
    {
        private const string FW_FORMATED_VERSION = "5.9.0.0";
        public const int FW_VERSION = 5900;
        private const int READ_ADDRESS_START = 0x5000FC00;
        /// <summary>
        /// Written in decimal, this value lies 2335 (0x91F) above READ_ADDRESS_START, that is at
        /// 0x5001051F.
        /// </summary>
        private const int READ_ADDRESS_END = 1342244127;

        /// <summary>
        /// Both message sets built here are the subclasses declared in this file.
        /// </summary>
        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2011, 01, 01), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }

    internal class U2HMessages : SOLRINEX.Framework.Protocol.Unit.v5.v5417.U2HMessages
    {
        internal U2HMessages() : base()
        {
            // Adds RegisterUnitIMEI to the command set inherited from v5417.
            AddCommand(Messages.U2HMessages.Messages.RegisterUnitIMEI.Command);
        }
        #region Overrides of BaseMessages

        public override Framework.Protocol.Base.Interface.Message.IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            var baseMessage = base.GetMessageByBuffer(buffer);
            if (baseMessage != null)
                return baseMessage;

            // Only a RegisterUnitIMEI id is handled here, and any other id the base cannot resolve
            // yields null.
            var commandId = ExtractCommandId(buffer);
            if (commandId == Messages.U2HMessages.Messages.RegisterUnitIMEI.Command.Id)
            {
                baseMessage = new U2HRegisterUnitIMEIMessage(buffer);
            }

            return baseMessage;
        }

        public override Framework.Protocol.Base.Interface.Message.IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            var baseMessage = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);
            if (baseMessage != null)
                return baseMessage;

            var commandId = GetCommandId(sCommandName);
            // RegisterUnitIMEI takes five values in order: an int, a byte array, two strings and a
            // DateTime. The count is not checked, so fewer than five values throws
            // IndexOutOfRangeException and a value of the wrong type throws InvalidCastException.
            if (commandId == Messages.U2HMessages.Messages.RegisterUnitIMEI.Command.Id)
            {
                baseMessage = new U2HRegisterUnitIMEIMessage(
                    uiUnitId,
                    (int)msgParams[0],
                    (byte[])msgParams[1],
                    (string)msgParams[2],
                    (string)msgParams[3],
                    (DateTime)msgParams[4]);
            }

            return baseMessage;
        }

        public override Framework.Protocol.Base.Interface.Message.IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            var baseMessage = base.GetMessageByMsgTypeId(iMsgTypeId);
            if (baseMessage == null)
            {
                // Returns an empty RegisterUnitIMEI message only when the base knows no message
                // for the type id.
                if (iMsgTypeId == Messages.U2HMessages.Messages.RegisterUnitIMEI.MessageTypeId)
                    baseMessage = new U2HRegisterUnitIMEIMessage();
            }

            return baseMessage;
        }

        #endregion // Overrides of BaseMessages
    }
}
