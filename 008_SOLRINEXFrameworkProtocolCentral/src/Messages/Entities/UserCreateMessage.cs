/*
 * Describes the message that adds a user, built like the OU add message: each constructor hands
 * UserMessage the type name and id from Central.User.Add via IMessageInfo, so the empty, wrapper
 * and buffer forms all share that type.
 */
using SOLRINEX.Framework.Logging;
using SOLRINEX.Framework.Logging.Entities;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities;

namespace SOLRINEX.Framework.Protocol.Central.Messages.Entities
{
	public class UserCreateMessage : UserMessage, IUserCreateMessage
	{
		public UserCreateMessage()
			: base(((IMessageInfo)Central.User.Add).MessageTypeName,
				   ((IMessageInfo)Central.User.Add).MessageTypeId)
		{
		}

		/// <summary>
		/// Starts from an existing user data wrapper rather than empty data.
		/// </summary>
		public UserCreateMessage(IUserDataWrapper dataWrapper)
			: base(((IMessageInfo)Central.User.Add).MessageTypeName,
				   ((IMessageInfo)Central.User.Add).MessageTypeId,
				   dataWrapper,
				   true)
		{
		}

		public UserCreateMessage(byte[] bytarMsgBuffer)
			: base(((IMessageInfo)Central.User.Add).MessageTypeName,
				((IMessageInfo)Central.User.Add).MessageTypeId,
				bytarMsgBuffer,
				true)
		{
		}
	}
}
