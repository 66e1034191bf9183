namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
	using SOLRINEX.Framework.Protocol.App.Interface.Message;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit;
	using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
	using SOLRINEX.Framework.Protocol.App.Message;

	/// <summary>
	/// Base for unit event messages whose payload is read back as UnitSessionData, so every
	/// subclass shares the identity, trip and session accessors below.
	/// </summary>
	public abstract class BaseEventProtoMessage : BaseProtoMessage<Interface.Messages.Proto.AppData>
	{
		#region Constructors

		protected BaseEventProtoMessage(IAppMessageInfo info)
			: base(info)
		{
		}

		protected BaseEventProtoMessage(IAppMessageInfo info, UnitSessionData data)
			: base(info, data)
		{
		}

		protected BaseEventProtoMessage(IAppMessageInfo info, byte[] buffer)
			: base(info, buffer)
		{
		}

		#endregion

		private UnitSessionData UnitSessionData
		{
			// Uses "as", so a payload of another type yields null and every accessor below then
			// throws NullReferenceException rather than InvalidCastException.
			get { return Data as UnitSessionData; }
		}

		/// <summary>
		/// Gets Unit Id
		/// </summary>
		public uint UnitId
		{
			get { return UnitSessionData.UnitId; }
		}

		/// <summary>
		/// Gets Unit firmware version
		/// </summary>
		public int UnitFirmwareVersion
		{
			get { return UnitSessionData.UnitFirmwareVersion; }
		}

		/// <summary>
		/// gets the Device Version reported in the message
		/// </summary>
		public DeviceVersions DeviceVersion
		{
			get { return UnitSessionData.DeviceVersion; }
		}

		/// <summary>
		/// Gets Unit Trip Id
		/// </summary>
		public long TripId
		{
			get { return UnitSessionData.TripId; }
		}

		/// <summary>
		/// Gets whether TripId is valid
		/// </summary>
		public bool IsTripIdValid
		{
			// Check this before trusting TripId; the TripId getter returns a value whether or not
			// it is valid.
			get { return UnitSessionData.IsTripIdValid; }
		}

		/// <summary>
		/// Gets Unit Session SN (sequential number used to identify sessions)
		/// </summary>
		public int UnitSessionSN
		{
			get { return UnitSessionData.UnitSessionSN; }
		}

		/// <summary>
		/// Gets whether UnitSessionSN is valid
		/// </summary>
		public bool IsUnitSessionSNValid
		{
			// Check this before trusting UnitSessionSN; the two values are exposed independently.
			get { return UnitSessionData.IsUnitSessionSNValid; }
		}
	}
}
