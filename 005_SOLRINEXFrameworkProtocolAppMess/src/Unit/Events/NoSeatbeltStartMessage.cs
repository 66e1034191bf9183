/*
 * Carries a no-seatbelt-start unit event tagged with the NoSeatbeltStart message info; its payload
 * has no event-specific interface and is exposed as plain IUnitSessionData.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

	public class NoSeatbeltStartMessage : BaseEventProtoMessage, INoSeatbeltStartMessage, ISessionEventMessage
	{
		#region Constructors

		public NoSeatbeltStartMessage()
			: base(UnitEventsCategoryMessages.Messages.NoSeatbeltStart)
		{
		}

		/// <summary>
		/// Any IUnitSessionData implementation that is not a UnitSessionData is rejected by the
		/// cast with InvalidCastException.
		/// </summary>
		public NoSeatbeltStartMessage(IUnitSessionData data)
			: base(UnitEventsCategoryMessages.Messages.NoSeatbeltStart, (UnitSessionData)data)
		{
		}

		public NoSeatbeltStartMessage(byte[] buffer)
			: base(UnitEventsCategoryMessages.Messages.NoSeatbeltStart, buffer)
		{
		}

		#endregion

		public new IUnitSessionData Data
		{
			get { return (IUnitSessionData)base.Data; }
		}
	}
}
