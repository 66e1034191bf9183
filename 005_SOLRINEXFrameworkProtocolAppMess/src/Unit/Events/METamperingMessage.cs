/*
 * Carries a tampering unit event tagged with the METampering message info, exposing its payload as
 * IMETamperingData.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

	public class METamperingMessage : BaseEventProtoMessage, IMETamperingMessage, ISessionEventMessage
	{
		#region Constructors

		public METamperingMessage()
			: base(UnitEventsCategoryMessages.Messages.METampering)
		{
		}

		/// <summary>
		/// Accepts only data whose runtime type is UnitSessionData or derives from it, because of
		/// the explicit cast to the base constructor's parameter type.
		/// </summary>
		public METamperingMessage(IMETamperingData data)
			: base(UnitEventsCategoryMessages.Messages.METampering, (UnitSessionData)data)
		{
		}

		public METamperingMessage(byte[] buffer)
			: base(UnitEventsCategoryMessages.Messages.METampering, buffer)
		{
		}

		#endregion

		public new IMETamperingData Data
		{
			get { return (IMETamperingData)base.Data; }
		}
	}
}
