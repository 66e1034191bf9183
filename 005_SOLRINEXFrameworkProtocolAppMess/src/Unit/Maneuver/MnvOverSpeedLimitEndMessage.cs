/*
 * Represents the end of an over-speed-limit maneuver, whose GPS samples are packed into one buffer
 * field. The constructor taking values packs the locations and writes the fields out. The
 * constructor taking bytes gives the location field whatever length is left after the fixed-size
 * part and then parses. Every derived property, such as start, end, maximum speed and duration,
 * decodes that field again through SpeedLocations. XML reading and writing wrap the sample list in
 * an element named after the message type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLRINEX.Framework.Protocol.App.Factory;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver;
using SOLRINEX.Framework.Protocol.App.Message;
using SOLRINEX.Framework.Protocol.App.Messages.General;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Maneuver
{
	public class MnvOverSpeedLimitEndMessage : MnvOverSpeedLimitMessage, IMnvOverSpeedLimitEndMessage
	{
		public MnvOverSpeedLimitEndMessage()
			: this(DateTime.UtcNow, DateTime.UtcNow, 0, Int64.MinValue, 0, null, 0, false)
		{
		}
		public MnvOverSpeedLimitEndMessage(DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, Int64 lTripId, ushort ssn, IEnumerable<IGPSExtMessage> locations, ushort speedLimit, bool isHighway)
			: base(UnitMnvCategoryMessages.Messages.OverSpeedLimitEnd, dtMsgTime, dtRcvTime, uiUnitId, lTripId, ssn, speedLimit, isHighway)
		{
			// All location samples are packed into a single bulk buffer, stored as one field
			// rather than one field per sample.
			IBulkMessage bulkMessage = new AppBulkMessage(locations);
			AddField(new MessageFieldBuffer(Fields.SpeedLocations.Name, bulkMessage.Buffer));
			FieldsToBuffer();
		}
		public MnvOverSpeedLimitEndMessage(byte[] byarrBuffer)
			: base(UnitMnvCategoryMessages.Messages.OverSpeedLimitEnd, byarrBuffer)
		{
			// The location field takes every byte after the fixed-size part; for example, a
			// 120-byte buffer with ConstantSize 40 leaves 80 bytes.
			int messageSize = byarrBuffer.Length - ConstantSize;
			AddField(new MessageFieldBuffer(Fields.SpeedLocations.Name, messageSize));
			BufferToFields();
		}
		public override IGPSInfo Location
		{
			// The end location is the last sample; on an empty list Last throws
			// InvalidOperationException. The setter discards values.
			get { return SpeedLocations.Last().GPS; }
			protected set { }
		}

		public List<IGPSExtMessage> SpeedLocations
		{
			get
			{
				// Each read decodes the field afresh into a new list, so editing the returned list
				// does not change the message.
				AppBulkMessage msgLocations = new AppBulkMessage((byte[])this[Fields.SpeedLocations.Name].GetValue());
				return msgLocations.Cast<IGPSExtMessage>().ToList();
			}
			private set
			{
				AppBulkMessage msgLocations = new AppBulkMessage(value);
				((MessageFieldBuffer)this[Fields.SpeedLocations.Name]).SetValue(msgLocations.Buffer);
				FieldsToBuffer();
			}
		}
	
		public DateTime StartTime
		{
			get
			{
				// Empty list yields DateTime.MinValue rather than throwing.
				if (SpeedLocations.Count == 0)
				{
					return DateTime.MinValue;
				}
				return SpeedLocations[0].MessageTime;
			}
		}
		public IGPSInfo StartLocation
		{
			get
			{
				if (SpeedLocations.Count == 0)
				{
					return null;
				}
				return SpeedLocations[0].GPS;
			}
		}
		public DateTime MaxSpeedTime
		{
			get
			{
				IGPSMessage maxGPS = GetMaxGPS();
				if (maxGPS != null)
				{
					return maxGPS.MessageTime;
				}
				return DateTime.MinValue;
			}
		}
		public IGPSInfo MaxSpeedLocation
		{
			get
			{
				IGPSMessage maxGPS = GetMaxGPS();
				if (maxGPS != null)
				{
					return maxGPS.GPS;
				}
				return null;
			}
		}

		public ushort StartSpeed
		{
			get { return StartLocation.Speed; }
		}

		public ushort EndSpeed
		{
			get { return Location.Speed; }
		}

		public ushort MaxSpeed
		{
			get { return MaxSpeedLocation.Speed; }
		}

		public Int32 Duration
		{
			// With samples at 10:00:00 and 10:01:00, EndTime is 10:03:00, so Duration is 180000
			// ms; the cast truncates fractions.
			get { return (Int32)EndTime.Subtract(StartTime).TotalMilliseconds; }
		}

		public DateTime EndTime
		{
			// End time is the last sample's time plus two minutes.
			get { return SpeedLocations.Last().MessageTime.AddMinutes(2); }
		}
		public IGPSInfo EndLocation
		{
			get { return Location; }
		}

		private IGPSMessage GetMaxGPS()
		{
			IGPSMessage maxGPS = null;
			foreach (var gps in SpeedLocations)
			{
				// Strict greater-than keeps the earliest sample among equal speeds; speeds 80, 95,
				// 95 select the second sample.
				if ((maxGPS == null) || (gps.GPS.Speed > maxGPS.GPS.Speed))
				{
					maxGPS = gps;
				}
			}
			return maxGPS;
		}
	
		public override void ReadXml(System.Xml.XmlReader reader)
		{
			base.ReadXml(reader);
			// Advances the reader to the element named after this message type before the bulk
			// list is parsed.
			reader.ReadToElement(AppMessageFactory.Messages.Unit.Maneuver.OverSpeedLimitEnd.MessageTypeName);
			IBulkMessage o = new AppBulkMessage();
			o.ReadXml(reader);
			// The private setter re-packs the list and rewrites the buffer.
			SpeedLocations = o.Cast<IGPSExtMessage>().ToList();
		}

		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(AppMessageFactory.Messages.Unit.Maneuver.OverSpeedLimitEnd.MessageTypeName);
			IBulkMessage o = new AppBulkMessage(SpeedLocations);
			o.WriteXml(writer);
			writer.WriteEndElement();
		}
	}
}
