/*
 * Carries a backing-start unit event in the same shape as the backing message, differing only in
 * the BackingStart message info and the IBackingStartData view of the payload.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

	public class BackingStartMessage : BaseEventProtoMessage, IBackingStartMessage, ISessionEventMessage
	{
		#region Constructors

		public BackingStartMessage()
			: base(UnitEventsCategoryMessages.Messages.BackingStart)
		{
		}

		public BackingStartMessage(IBackingStartData data)
			: base(UnitEventsCategoryMessages.Messages.BackingStart, (UnitSessionData)data)
		{
		}

		public BackingStartMessage(byte[] buffer)
			: base(UnitEventsCategoryMessages.Messages.BackingStart, buffer)
		{
		}

		#endregion

		/// <summary>
		/// Hides the base Data with a typed view; the hard cast throws if the stored payload does
		/// not implement IBackingStartData.
		/// </summary>
		public new IBackingStartData Data
		{
			get { return (IBackingStartData)base.Data; }
		}
	}
}
