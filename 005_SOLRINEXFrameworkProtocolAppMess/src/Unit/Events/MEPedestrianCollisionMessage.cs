/*
 * Carries a pedestrian collision unit event tagged with the MEPedestrianCollision message info;
 * the typed-data constructor and the Data property both convert between IMEPedestrianCollisionData
 * and the stored UnitSessionData.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

	public class MEPedestrianCollisionMessage : BaseEventProtoMessage, IMEPedestrianCollisionMessage, ISessionEventMessage
	{
		#region Constructors

		public MEPedestrianCollisionMessage()
			: base(UnitEventsCategoryMessages.Messages.MEPedestrianCollision)
		{
		}

		public MEPedestrianCollisionMessage(IMEPedestrianCollisionData data)
			: base(UnitEventsCategoryMessages.Messages.MEPedestrianCollision, (UnitSessionData)data)
		{
		}

		public MEPedestrianCollisionMessage(byte[] buffer)
			: base(UnitEventsCategoryMessages.Messages.MEPedestrianCollision, buffer)
		{
		}

		#endregion

		/// <summary>
		/// Hard cast: a payload not implementing IMEPedestrianCollisionData throws
		/// InvalidCastException, while a null payload returns null.
		/// </summary>
		public new IMEPedestrianCollisionData Data
		{
			get { return (IMEPedestrianCollisionData)base.Data; }
		}
	}
}
