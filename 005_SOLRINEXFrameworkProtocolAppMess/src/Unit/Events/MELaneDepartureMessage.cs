/*
 * Carries a lane departure unit event tagged with the MELaneDeparture message info, and is the
 * only message among these that tightens validity by also requiring the payload to report itself
 * valid.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
	using System;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

	public class MELaneDepartureMessage : BaseEventProtoMessage, IMELaneDepartureMessage, ISessionEventMessage
	{
		#region Constants

		private static readonly TimeSpan MinimumSpeedEventDuration = TimeSpan.FromSeconds(5);

		#endregion
		#region Constructors

		public MELaneDepartureMessage()
			: base(UnitEventsCategoryMessages.Messages.MELaneDeparture)
		{
		}

		public MELaneDepartureMessage(IMELaneDepartureData data)
			: base(UnitEventsCategoryMessages.Messages.MELaneDeparture, (UnitSessionData)data)
		{
		}

		public MELaneDepartureMessage(byte[] buffer)
			: base(UnitEventsCategoryMessages.Messages.MELaneDeparture, buffer)
		{
		}

		#endregion

		public new IMELaneDepartureData Data
		{
			get { return (IMELaneDepartureData)base.Data; }
		}

		/// <summary>
		/// Gets whether Message is valid
		/// </summary>
		public override bool IsValid
		{
			get
			{
				// Short-circuits, so the payload's IsValid is read only when the base check
				// passes; in that case base.Data must be non-null.
				return base.IsValid && base.Data.IsValid;
			}
		}
	}
}
