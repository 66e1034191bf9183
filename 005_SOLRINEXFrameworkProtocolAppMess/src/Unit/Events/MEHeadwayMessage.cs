/*
 * Carries a headway unit event tagged with the MEHeadway message info, with constructors for an
 * empty message, typed data or a received buffer.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

	public class MEHeadwayMessage : BaseEventProtoMessage, IMEHeadwayMessage, ISessionEventMessage
	{
		#region Constructors

		public MEHeadwayMessage()
			: base(UnitEventsCategoryMessages.Messages.MEHeadway)
		{
		}

		public MEHeadwayMessage(IMEHeadwayData data)
			: base(UnitEventsCategoryMessages.Messages.MEHeadway, (UnitSessionData)data)
		{
		}

		public MEHeadwayMessage(byte[] buffer)
			: base(UnitEventsCategoryMessages.Messages.MEHeadway, buffer)
		{
		}

		#endregion

		/// <summary>
		/// Lets callers read headway fields without knowing the concrete payload class; a payload
		/// not implementing IMEHeadwayData makes the cast throw.
		/// </summary>
		public new IMEHeadwayData Data
		{
			get { return (IMEHeadwayData)base.Data; }
		}
	}
}
