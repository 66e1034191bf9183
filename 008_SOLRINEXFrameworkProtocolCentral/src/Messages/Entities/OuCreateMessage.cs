/*
 * Describes the message that adds an OU: every constructor gives the base OuMessage the type name
 * and id read from Central.OU.Add through IMessageInfo, so the empty, wrapper and buffer forms all
 * share one message type.
 */
using SOLRINEX.Framework.Logging;
using SOLRINEX.Framework.Logging.Entities;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities;

namespace SOLRINEX.Framework.Protocol.Central.Messages.Entities
{
	public class OuCreateMessage : OuMessage, IOuCreateMessage
	{
		public OuCreateMessage()
			: base(((IMessageInfo)Central.OU.Add).MessageTypeName,
				   ((IMessageInfo)Central.OU.Add).MessageTypeId)
		{
		}

		public OuCreateMessage(IOuDataWrapper dataWrapper)
			: base(((IMessageInfo)Central.OU.Add).MessageTypeName,
				   ((IMessageInfo)Central.OU.Add).MessageTypeId,
				   dataWrapper,
				   true)
		{
		}

		/// <summary>
		/// Builds the message from a raw byte buffer instead of a data wrapper.
		/// </summary>
		public OuCreateMessage(byte[] bytarMsgBuffer)
			: base(((IMessageInfo)Central.OU.Add).MessageTypeName,
				   ((IMessageInfo)Central.OU.Add).MessageTypeId,
				   bytarMsgBuffer,
				   true)
		{
		}
	}
}
