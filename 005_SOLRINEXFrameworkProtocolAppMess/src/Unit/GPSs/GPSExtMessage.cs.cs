/*
 * Defines the extended GPS message: a GPS message that also carries a unit session number, highway
 * and local thresholds, and a one-byte vehicle type. Both constructors run the base GPS
 * constructor with its completion flag off, register the four extra fields, and only then convert
 * between fields and buffer. The base layout and the extra fields are therefore handled in a
 * single pass. Each private property setter writes into its field and rebuilds the buffer, and XML
 * reading goes through these setters. XML writing emits the same four values as attributes of a
 * child element named after the message.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs;
using static SOLRINEX.Framework.Protocol.App.Message.Fields;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System;
using System.Xml;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.GPSs
{
    public class GPSExtMessage : GPSMessage, IGPSExtMessage
    {
        /// <summary>
        /// Extra bytes this message adds on top of the GPS layout, summed from the declared sizes
        /// of the four extra fields; ConstantSize adds it to the base size.
        /// </summary>
        private static readonly int APP_GPS_MESSAGE_EXTENDED_SIZE = UnitSessionSN.Size + SOLRINEX.Framework.Protocol.App.Message.Fields.HighwayThreshold.Size + SOLRINEX.Framework.Protocol.App.Message.Fields.LocalThreshold.Size + SOLRINEX.Framework.Protocol.App.Message.Fields.VehicleType.Size;

        #region C'Tor(s)
        /// <summary>
        /// Default instance stamped with the current UTC time for both timestamps, unit 0, trip id
        /// long.MinValue, an empty RMC string, zero numbers and vehicle type UNKNOWN.
        /// </summary>
        public GPSExtMessage()
            : this(DateTime.UtcNow, DateTime.UtcNow, 0, long.MinValue, 0, string.Empty, 0, 0, 0, SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs.VehicleType.UNKNOWN)
        {

        }
        /// <summary>
        /// Builds the message from values and serializes it once all fields exist.
        /// </summary>
        public GPSExtMessage(DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, long lTripId,
            ushort ssn, string sGPSRMC, ushort usGPSSN, ushort highwayThreshold, ushort localThreshold,
            SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs.VehicleType vehicleType)
            : base(UnitGPSCategoryMessages.Messages.GPSExt, dtMsgTime, dtRcvTime, uiUnitId, lTripId, sGPSRMC, usGPSSN, false)
        {
            // Both constructors register the fields in this same order, so the building path and
            // the parsing path use the same field set.
            AddField(new MessageFieldUShort(UnitSessionSN.Name, ssn));
            AddField(new MessageFieldUShort(SOLRINEX.Framework.Protocol.App.Message.Fields.HighwayThreshold.Name, highwayThreshold));
            AddField(new MessageFieldUShort(SOLRINEX.Framework.Protocol.App.Message.Fields.LocalThreshold.Name, localThreshold));
            // The enum is stored as a byte, so only its low eight bits reach the buffer.
            AddField(new MessageFieldByte(SOLRINEX.Framework.Protocol.App.Message.Fields.VehicleType.Name, (byte)vehicleType));

            // One serialization now covers the base GPS field and the four fields added above.
            FieldsToBuffer();
        }

        /// <summary>
        /// Parses a received buffer; false again defers parsing until this class's fields are
        /// registered.
        /// </summary>
        public GPSExtMessage(byte[] byarrBuffer) : base(UnitGPSCategoryMessages.Messages.GPSExt, byarrBuffer, false)
        {
            AddField(new MessageFieldUShort(UnitSessionSN.Name));
            AddField(new MessageFieldUShort(SOLRINEX.Framework.Protocol.App.Message.Fields.HighwayThreshold.Name));
            AddField(new MessageFieldUShort(SOLRINEX.Framework.Protocol.App.Message.Fields.LocalThreshold.Name));
            AddField(new MessageFieldByte(SOLRINEX.Framework.Protocol.App.Message.Fields.VehicleType.Name));

            // Fills the base fields and the extended fields from the buffer in one pass.
            BufferToFields();
        }
        #endregion C'Tor(s)

        #region Properties
        public ushort HighwayThreshold
        {
            get
            {
                // Values are read back from the field table on each access rather than cached.
                return (ushort)this[SOLRINEX.Framework.Protocol.App.Message.Fields.HighwayThreshold.Name].GetValue();
            }
            private set
            {
                ((MessageFieldUShort)this[SOLRINEX.Framework.Protocol.App.Message.Fields.HighwayThreshold.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        public ushort LocalThreshold
        {
            get
            {
                return (ushort)this[SOLRINEX.Framework.Protocol.App.Message.Fields.LocalThreshold.Name].GetValue();
            }
            private set
            {
                ((MessageFieldUShort)this[SOLRINEX.Framework.Protocol.App.Message.Fields.LocalThreshold.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        public SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs.VehicleType VehicleType
        {
            get
            {
                // Casts to byte first, then to the enum, undoing the byte cast used when storing.
                return (SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs.VehicleType)(byte)this[SOLRINEX.Framework.Protocol.App.Message.Fields.VehicleType.Name].GetValue();
            }
            private set
            {
                ((MessageFieldByte)this[SOLRINEX.Framework.Protocol.App.Message.Fields.VehicleType.Name]).SetValue((byte)value);
                FieldsToBuffer();
            }
        }
        public ushort SSN
        {
            get
            {
                return (ushort)this[SOLRINEX.Framework.Protocol.App.Message.Fields.UnitSessionSN.Name].GetValue();
            }
            private set
            {
                ((MessageFieldUShort)this[UnitSessionSN.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }


        /// <summary>
        /// The session number is this message's own UnitSessionSN field (SSN).
        /// </summary>
        protected override bool HasOwnSessionSN
        {
            get { return true; }
        }

        public override int ConstantSize
        {
            get
            {
                // Example: the GPS message's constant size plus the summed sizes of the session
                // number, two thresholds and vehicle type.
                return base.ConstantSize + APP_GPS_MESSAGE_EXTENDED_SIZE;
            }
        }

        #endregion Properties

        #region IXmlSerializable Members
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Moves to the child element written by WriteXml, which holds the extended values as
            // attributes.
            reader.ReadToElement(UnitGPSCategoryMessages.Messages.GPSExt.Name);
            // Enum.Parse expects the member name, matching the Enum.GetName output written by
            // WriteXml; a missing attribute or unknown name makes it throw.
            VehicleType = (SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs.VehicleType)Enum.Parse(typeof(SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs.VehicleType), reader.GetAttribute(SOLRINEX.Framework.Protocol.App.Message.Fields.VehicleType.Name));
            // Each setter call already rebuilds the buffer; ushort.Parse throws on a missing,
            // non-numeric or out-of-range attribute.
            HighwayThreshold = ushort.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.App.Message.Fields.HighwayThreshold.Name));
            LocalThreshold = ushort.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.App.Message.Fields.LocalThreshold.Name));
            SSN = ushort.Parse(reader.GetAttribute(UnitSessionSN.Name));

            // Rebuilds the buffer once more after all four values are set.
            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Written after the base content, matching the order ReadXml consumes it.
            writer.WriteStartElement(UnitGPSCategoryMessages.Messages.GPSExt.Name);

            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.App.Message.Fields.VehicleType.Name, Enum.GetName(typeof(SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs.VehicleType), VehicleType));
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.App.Message.Fields.HighwayThreshold.Name, HighwayThreshold.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.App.Message.Fields.LocalThreshold.Name, LocalThreshold.ToString());
            writer.WriteAttributeString(UnitSessionSN.Name, SSN.ToString());

            writer.WriteEndElement();
        }
        #endregion IXmlSerializable Members

        #region ToString
        public override string ToString()
        {
            return string.Format("{0}, {1}, Validity: {2}", base.ToString(), GPS, Validity);
        }
        #endregion ToString
    }
}
