/*
 * Carries a posted speed unit event tagged with the PostedSpeed message info; its IPostedSpeedData
 * payload is stored as UnitSessionData, so it also supplies the fields the base class reads, such
 * as UnitId and TripId.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
	using System;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

	public class PostedSpeedMessage : BaseEventProtoMessage, IPostedSpeedMessage, ISessionEventMessage
	{
		#region Constants

		private static readonly TimeSpan MinimumSpeedEventDuration = TimeSpan.FromSeconds(5);

		#endregion
		#region Constructors

		public PostedSpeedMessage()
			: base(UnitEventsCategoryMessages.Messages.PostedSpeed)
		{
		}

		public PostedSpeedMessage(IPostedSpeedData data)
			: base(UnitEventsCategoryMessages.Messages.PostedSpeed, (UnitSessionData)data)
		{
		}

		public PostedSpeedMessage(byte[] buffer)
			: base(UnitEventsCategoryMessages.Messages.PostedSpeed, buffer)
		{
		}

		#endregion

		public new IPostedSpeedData Data
		{
			// The hard cast throws if the stored payload does not implement IPostedSpeedData; a
			// null payload yields null.
			get { return (IPostedSpeedData)base.Data; }
		}
	}
}
