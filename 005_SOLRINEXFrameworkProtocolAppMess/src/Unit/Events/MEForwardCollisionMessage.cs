/*
 * Carries a forward collision unit event tagged with the MEForwardCollision message info, whose
 * session fields such as UnitId and TripId are read through the base class.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

	public class MEForwardCollisionMessage : BaseEventProtoMessage, IMEForwardCollisionMessage, ISessionEventMessage
	{
		#region Constructors

		public MEForwardCollisionMessage()
			: base(UnitEventsCategoryMessages.Messages.MEForwardCollision)
		{
		}

		public MEForwardCollisionMessage(IMEForwardCollisionData data)
			: base(UnitEventsCategoryMessages.Messages.MEForwardCollision, (UnitSessionData)data)
		{
		}

		/// <summary>
		/// Hands the raw buffer and the MEForwardCollision message info to the base constructor,
		/// which builds the payload from them.
		/// </summary>
		public MEForwardCollisionMessage(byte[] buffer)
			: base(UnitEventsCategoryMessages.Messages.MEForwardCollision, buffer)
		{
		}

		#endregion

		public new IMEForwardCollisionData Data
		{
			get { return (IMEForwardCollisionData)base.Data; }
		}
	}
}
