/*
 * Carries a backing unit event as a proto message tagged with the Backing message info, created
 * empty, from typed data or from a received byte buffer.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

	public class BackingMessage : BaseEventProtoMessage, IBackingMessage, ISessionEventMessage
	{
		#region Constructors

		public BackingMessage()
			: base(UnitEventsCategoryMessages.Messages.Backing)
		{
		}

		/// <summary>
		/// The data must be a UnitSessionData instance at runtime, or the explicit cast throws
		/// InvalidCastException; a null reference passes through as null.
		/// </summary>
		public BackingMessage(IBackingData data)
			: base(UnitEventsCategoryMessages.Messages.Backing, (UnitSessionData)data)
		{
		}

		public BackingMessage(byte[] buffer)
			: base(UnitEventsCategoryMessages.Messages.Backing, buffer)
		{
		}

		#endregion

		public new IBackingData Data
		{
			get { return (IBackingData)base.Data; }
		}
	}
}
