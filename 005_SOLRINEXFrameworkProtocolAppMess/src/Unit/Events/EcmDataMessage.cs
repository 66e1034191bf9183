/*
 * Carries ECM data as an event proto message; unlike the session event messages it takes the
 * concrete EcmDataData type directly and does not implement ISessionEventMessage.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;

	public class EcmDataMessage : BaseEventProtoMessage, IEcmDataMessage
	{
		#region Constructors

		public EcmDataMessage()
			: base(UnitEventsCategoryMessages.Messages.EcmData)
		{
		}

		public EcmDataMessage(EcmDataData data)
			: base(UnitEventsCategoryMessages.Messages.EcmData, data)
		{
		}

		public EcmDataMessage(byte[] buffer)
			: base(UnitEventsCategoryMessages.Messages.EcmData, buffer)
		{
		}

		#endregion

		/// <summary>
		/// Uses as, so a payload of another type yields null instead of an exception.
		/// </summary>
		public new EcmDataData Data
		{
			get { return base.Data as EcmDataData; }
		}
	}
}
