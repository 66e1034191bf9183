/*
 * Extends the extended maneuver report with a speed limit and three locations. Its value
 * constructor passes this message's command down through the protected constructors, which add the
 * maneuver and extended fields; it then appends its own four fields and builds the buffer, while
 * the buffer constructor adds the same fields empty and parses. In XML the speed limit is one more
 * attribute of the command element, and each location is a child element written and read in
 * start, max, end order through the ReadXmlFields and WriteXmlFields overrides.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using Location = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.Location;
using LocationDataField = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.LocationDataField;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// A landmark speed maneuver (7.0.1.2): the extended maneuver report (U2HManeuverMessageEx)
    /// followed by the speed limit and the start, max and end locations. No file gives its layout:
    /// the fields follow the 7.0.1.2 release's constructor arguments in order, sized by v6 Fields,
    /// big-endian.
    /// </summary>
    public class U2HMnvLandmarkSpeedMessage : U2HManeuverMessageEx
    {
        /// <summary>
        /// Passed to the base constructors, so the inherited fields are sent under this message's
        /// command and data length.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.MnvLandmarkSpeed.Command;

        /// <summary>
        /// Only the four fields added here; ConstantSize adds it to the sizes the inherited reports
        /// already count.
        /// </summary>
        private static readonly int MESSAGE_SIZE = Fields.SpeedLimit.Size + Fields.StartLocationData.Size + Fields.MaxLocationData.Size + Fields.EndLocationData.Size;

        public U2HMnvLandmarkSpeedMessage()
            : this(0u, (ushort)0, (byte)0, (ushort)0, (byte)0, (short)0, (short)0, (short)0, (short)0, (short)0, (short)0, FastDateTime.Now, null, null, null, null, null, null)
        {
        }

        /// <summary>
        /// Values left null are written as 0 (an empty location for a location).
        /// </summary>
        public U2HMnvLandmarkSpeedMessage(uint uiUnitId, ushort code, byte strength, ushort sSN, byte mSN, short maxX, short maxY, short maxZ, short startSpeed, short endSpeed, short duration, DateTime dtTimeStamp, short? eventConfidence, int? landmarkId, byte? speedLimit, ILocation startLocation, ILocation maxLocation, ILocation endLocation)
            : base(COMMAND, uiUnitId, code, strength, sSN, mSN, maxX, maxY, maxZ, startSpeed, endSpeed, duration, dtTimeStamp, eventConfidence, landmarkId)
        {
            // Appended after the inherited fields, which end with the extended report's landmark
            // id; a null speed limit is stored as 0.
            AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name, speedLimit ?? 0));
            AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
            AddField(new LocationDataField(Fields.MaxLocationData.Name, maxLocation));
            AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));

            // Built only now, after the inherited and own fields all exist; neither inherited
            // protected constructor calls FieldsToBuffer.
            FieldsToBuffer();
        }

        /// <summary>
        /// Parses a received message; the fields are added in the same order, then filled.
        /// </summary>
        public U2HMnvLandmarkSpeedMessage(byte[] buffer)
            : base(COMMAND, buffer)
        {
            // Same four fields in the same order as the value constructor, after the inherited
            // empty fields.
            AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name));
            AddField(new LocationDataField(Fields.StartLocationData.Name));
            AddField(new LocationDataField(Fields.MaxLocationData.Name));
            AddField(new LocationDataField(Fields.EndLocationData.Name));

            // Parsed once every inherited and own field exists.
            BufferToFields();
        }

        public byte SpeedLimit
        {
            get { return (byte)this[Fields.SpeedLimit.Name].GetValue(); }
        }

        public ILocation StartLocation
        {
            // The field's value is cast to ILocation; WriteXmlFields later casts it to
            // IXmlSerializable to write it.
            get { return (ILocation)this[Fields.StartLocationData.Name].GetValue(); }
        }

        public ILocation MaxLocation
        {
            get { return (ILocation)this[Fields.MaxLocationData.Name].GetValue(); }
        }

        public ILocation EndLocation
        {
            get { return (ILocation)this[Fields.EndLocationData.Name].GetValue(); }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + MESSAGE_SIZE; }
        }

        protected override void ReadXmlFields(XmlReader reader)
        {
            base.ReadXmlFields(reader);

            ((UnitMessageFieldByte)this[Fields.SpeedLimit.Name]).SetValue(byte.Parse(reader.GetAttribute(Fields.SpeedLimit.Name)));

            // The speed limit is read before this call moves the reader to a child element, since
            // GetAttribute reads the attributes of whatever element the reader is on.
            reader.ReadToElement(Fields.StartLocationData.Name);
            // A fresh Location is filled by its ReadXml and then stored in the field.
            var startLocation = new Location();
            startLocation.ReadXml(reader);
            ((LocationDataField)this[Fields.StartLocationData.Name]).SetValue(startLocation);

            reader.ReadToElement(Fields.MaxLocationData.Name);
            var maxLocation = new Location();
            maxLocation.ReadXml(reader);
            ((LocationDataField)this[Fields.MaxLocationData.Name]).SetValue(maxLocation);

            reader.ReadToElement(Fields.EndLocationData.Name);
            var endLocation = new Location();
            endLocation.ReadXml(reader);
            ((LocationDataField)this[Fields.EndLocationData.Name]).SetValue(endLocation);
        }

        protected override void WriteXmlFields(XmlWriter writer)
        {
            // The inherited attributes and the speed limit are written before any child element,
            // as XmlWriter requires.
            base.WriteXmlFields(writer);

            writer.WriteAttributeString(Fields.SpeedLimit.Name, SpeedLimit.ToString());

            // Each location must implement IXmlSerializable, or the cast throws
            // InvalidCastException.
            writer.WriteStartElement(Fields.StartLocationData.Name);
            ((IXmlSerializable)StartLocation).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.MaxLocationData.Name);
            ((IXmlSerializable)MaxLocation).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.EndLocationData.Name);
            ((IXmlSerializable)EndLocation).WriteXml(writer);
            writer.WriteEndElement();
        }
    }
}
