/*
 * Extends a unit message with a long TripId field, registered in both constructors and carried in
 * XML as an attribute of a UnitTrip element written after the base content.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit
{
	public abstract class BaseUnitTripMessage : BaseUnitMessage, IUnitTripMessage
	{
		private const string XML_ELEMENT_NAME = "UnitTrip";
		public const long TRIP_ID_NONE = 0;

		protected BaseUnitTripMessage(IAppMessageInfo msgInfo, DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, int unitFWVersion, long lTripId)
			: base(msgInfo, dtMsgTime, dtRcvTime, uiUnitId, unitFWVersion)
		{
			AddField(new MessageFieldLong("TripId", lTripId));
		}

		protected BaseUnitTripMessage(IAppMessageInfo msgInfo, byte[] byarrBuffer)
			: base(msgInfo, byarrBuffer)
		{
			AddField(new MessageFieldLong("TripId"));
		}

		public long TripId
		{
			get { return (long) this["TripId"].GetValue(); }
			private set { ((MessageFieldLong) this["TripId"]).SetValue(value); }
		}

		public bool IsTripIdValid
		{
			// Zero (TRIP_ID_NONE) and any negative id count as invalid; for example, 5 is valid
			// and 0 is not.
			get { return TripId > TRIP_ID_NONE; }
		}


		#region Xml Serialization

		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);

			// The base content is read first, so the reader then moves on to the UnitTrip element;
			// this order must match WriteXml.
			reader.ReadToElement(XML_ELEMENT_NAME);

			// long.Parse throws if the attribute is missing or is not a number.
			TripId = long.Parse(reader.GetAttribute("TripId"));
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteStartElement(XML_ELEMENT_NAME);

			// TripId is the only attribute written, and it is what ReadXml parses back.
			writer.WriteAttributeString("TripId", TripId.ToString());

			writer.WriteEndElement();
		}

		#endregion
	}
}
