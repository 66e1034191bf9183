/*
 * Represents a mobile tampering event for a unit session: a tampering state byte, a driver id and
 * three GPS samples labelled start, end and max. These sit on top of the BaseUnitSessionMessage
 * header, which carries the trip id and session serial number. Both constructors register the five
 * fields in the same order, then either encode the given values with FieldsToBuffer or decode a
 * received byte array with BufferToFields. ReadXml and WriteXml map the state and driver id to
 * attributes, and each GPS sample to a child element, all under one element named after the
 * MobileTampering message type.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit;
    using SOLRINEX.Framework.Protocol.App.Message;
    using SOLRINEX.Framework.Protocol.App.Message.Field;
    using SOLRINEX.Framework.Protocol.Base.Interface.Message;
    using SOLRINEX.Framework.Protocol.Base.Message;
    using SOLRINEX.Framework.Protocol.Base.Message.Field;
    using SOLRINEX.Framework.Protocol.Base.Serialization;

    public class MobileTamperingMessage : BaseUnitSessionMessage, IMobileTamperingMessage
    {
        #region Constructors and Destructors

        /// <summary>
        /// Defaults use UTC times, unit id 0, firmware version -1, and 0 for trip id, session
        /// number and state. The driver id is empty and all three GPS samples are null.
        /// </summary>
        public MobileTamperingMessage()
            : this(DateTime.UtcNow, DateTime.UtcNow, 0, -1, 0, 0, 0, string.Empty, null, null, null)
        {
        }

        public MobileTamperingMessage(DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, int unitFWVersion,
            long lTripId, int unitSessionSN, byte tamperingState, string driverId, IGPSInfo startGps, IGPSInfo endGps, IGPSInfo maxGps)
            : base(UnitCategoryMessages.Messages.MobileTampering, dtMsgTime, dtRcvTime, uiUnitId, unitFWVersion, lTripId, unitSessionSN)
        {
            AddField(new MessageFieldByte(Fields.TamperingState, tamperingState));
            AddField(new MessageFieldString(Fields.DriverId, driverId, true));
            AddField(new MessageFieldGPS(Fields.StartGps.Name, startGps));
            AddField(new MessageFieldGPS(Fields.EndGps.Name, endGps));
            AddField(new MessageFieldGPS(Fields.MaxGps.Name, maxGps));

            FieldsToBuffer();
        }

        public MobileTamperingMessage(byte[] byarrBuffer)
            : base(UnitCategoryMessages.Messages.MobileTampering, byarrBuffer)
        {
            // Fields are added in the same order as in the other constructor and before
            // BufferToFields runs, so decoding has a field to fill for each value.
            AddField(new MessageFieldByte(Fields.TamperingState, 0));
            AddField(new MessageFieldString(Fields.DriverId));
            AddField(new MessageFieldGPS(Fields.StartGps.Name, null));
            AddField(new MessageFieldGPS(Fields.EndGps.Name, null));
            AddField(new MessageFieldGPS(Fields.MaxGps.Name, null));

            BufferToFields();
        }

        #endregion

        #region IMobileTamperingMessage Members

        public byte TamperingState
        {
            get
            {
                return (byte)this[Fields.TamperingState.Name].GetValue();
            }

            set
            {
                ((MessageFieldByte)this[Fields.TamperingState.Name]).SetValue(value);
            }
        }

        public string DriverId
        {
            get
            {
                return (string)this[Fields.DriverId.Name].GetValue();
            }

            set
            {
                ((MessageFieldString)this[Fields.DriverId.Name]).SetValue(value, false);
            }
        }

        public IGPSInfo StartGps
        {
            get
            {
                return (IGPSInfo)this[Fields.StartGps.Name].GetValue();
            }

            set
            {
                ((MessageFieldGPS)this[Fields.StartGps.Name]).SetValue(value);
            }
        }

        public IGPSInfo EndGps
        {
            get
            {
                return (IGPSInfo)this[Fields.EndGps.Name].GetValue();
            }

            set
            {
                ((MessageFieldGPS)this[Fields.EndGps.Name]).SetValue(value);
            }
        }

        public IGPSInfo MaxGps
        {
            get
            {
                return (IGPSInfo)this[Fields.MaxGps.Name].GetValue();
            }

            set
            {
                ((MessageFieldGPS)this[Fields.MaxGps.Name]).SetValue(value);
            }
        }

        #endregion

        #region Public Methods and Operators

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // After the base header is read, the reader moves to the MobileTampering element,
            // whose attributes are read before moving into the GPS children.
            reader.ReadToElement(UnitCategoryMessages.Messages.MobileTampering.Name);

            // byte.Parse accepts 0 to 255: "256" throws OverflowException, and a missing attribute
            // throws ArgumentNullException.
            TamperingState = byte.Parse(reader.GetAttribute(Fields.TamperingState.Name));
            DriverId = reader.GetAttribute(Fields.DriverId.Name);

            // The GPS elements are read in the order WriteXml writes them: start, end, max. Each
            // gets a new GPSInfo, so any previous sample is replaced rather than updated.
            reader.ReadToElement(Fields.StartGps.Name);
            GPSInfo sInfo = new GPSInfo();
            ((IXmlSerializable)sInfo).ReadXml(reader);
            StartGps = sInfo;

            reader.ReadToElement(Fields.EndGps.Name);
            GPSInfo Einfo = new GPSInfo();
            ((IXmlSerializable)Einfo).ReadXml(reader);
            EndGps = Einfo;

            reader.ReadToElement(Fields.MaxGps.Name);
            GPSInfo Minfo = new GPSInfo();
            ((IXmlSerializable)Minfo).ReadXml(reader);
            MaxGps = Minfo;

            // FieldsToBuffer runs once, after all five values have been set from the XML.
            FieldsToBuffer();
        }

        /// <summary>
        /// StartGps, EndGps and MaxGps are cast to IXmlSerializable and written as child elements;
        /// a GPS never set reads back as an empty sample.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // The GPS child elements are nested inside this element, which is closed only by the
            // final WriteEndElement.
            writer.WriteStartElement(UnitCategoryMessages.Messages.MobileTampering.Name);
            // TamperingState.ToString gives the decimal form, so 3 becomes "3", which byte.Parse
            // in ReadXml reads back.
            writer.WriteAttributeString(Fields.TamperingState.Name, TamperingState.ToString());
            writer.WriteAttributeString(Fields.DriverId.Name, DriverId);

            // Each sample writes its content inside a wrapper element named after its field, which
            // ReadXml finds with ReadToElement.
            writer.WriteStartElement(Fields.StartGps.Name);
            ((IXmlSerializable)StartGps).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.EndGps.Name);
            ((IXmlSerializable)EndGps).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.MaxGps.Name);
            ((IXmlSerializable)MaxGps).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        #endregion
    }
}
