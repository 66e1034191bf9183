/*
 * Carries a no-seatbelt unit event tagged with the NoSeatbelt message info, following the same
 * empty, typed-data and buffer construction paths as the other session event messages.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

	public class NoSeatbeltMessage : BaseEventProtoMessage, INoSeatbeltMessage, ISessionEventMessage
	{
		#region Constructors

		public NoSeatbeltMessage()
			: base(UnitEventsCategoryMessages.Messages.NoSeatbelt)
		{
		}

		public NoSeatbeltMessage(INoSeatbeltData data)
			: base(UnitEventsCategoryMessages.Messages.NoSeatbelt, (UnitSessionData)data)
		{
		}

		public NoSeatbeltMessage(byte[] buffer)
			: base(UnitEventsCategoryMessages.Messages.NoSeatbelt, buffer)
		{
		}

		#endregion

		/// <summary>
		/// Reading Data through a base-class reference returns the untyped payload, since new hides
		/// the base property instead of overriding it.
		/// </summary>
		public new INoSeatbeltData Data
		{
			get { return (INoSeatbeltData)base.Data; }
		}
	}
}
