using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils.Time;


namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// Represents an 'End Installation' message.
    /// </summary>
    public class U2HEndInstallationExMessage : BaseU2HMessage, IU2HEndInstallationExMessage
    {
        /// <summary>
        /// Resolved once per type from the shared message table, so every instance reports the same
        /// command name and data length.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND =  U2HMessages.Messages.EndInstallationEx.Command;
        /// <summary>
        /// Payload byte count added to the base constant size. The literals 6 and 1 are extra bytes
        /// beyond the named fields and have to stay in step with what the timestamp field and the
        /// unit layout actually take up.
        /// </summary>
        private static readonly int UNIT_U2H_END_INSTALLATION_EX_MESSAGE_SIZE = Fields.CalibX.Size +
                                                                               Fields.CalibY.Size +
                                                                               Fields.Voltage.Size +
                                                                               Fields.CSQ.Size +
                                                                               Fields.NumGpsSats.Size +
                                                                               Fields.GpsHdop.Size +
                                                                               Fields.InstallStatus.Size +
                                                                               6 +
                                                                               1;

        #region Public Properties
        
        #region Placement

        /// <summary>
        /// Gets the calibrated X axis.
        /// </summary>
        /// <value>
        /// The calib X.
        /// </value>
        public short CalibX
        {
            // Getters read the field object, not the raw buffer, so after a byte-array
            // construction they depend on BufferToFields having run.
            get { return (short)this[Fields.CalibX.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.CalibX.Name]).SetValue(value);
                // Every setter writes the buffer again straight away, so the raw bytes never lag
                // behind a changed field value.
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the calibrated Y axis.
        /// </summary>
        /// <value>
        /// The calib Y.
        /// </value>
        public short CalibY
        {
            get { return (short)this[Fields.CalibY.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.CalibY.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        
        #endregion

        #region Power

        /// <summary>
        /// Gets the UnitSN's voltage.
        /// </summary>
        /// <value>
        /// The voltage.
        /// </value>
        public short Voltage
        {
            // A short, so voltage is carried as a signed 16-bit count with no scaling applied
            // here.
            get { return (short)this[Fields.Voltage.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.Voltage.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the UnitSN's average voltage.
        /// </summary>
        /// <value>
        /// The average voltage.
        /// </value>
        public short VoltageAvg { get { return 0; } }

        #endregion

        #region GPS

        /// <summary>
        /// Gets the UnitSN's CSQ value.
        /// </summary>
        /// <value>
        /// The CSQ value.
        /// </value>
        public byte CSQ
        {
            // Single byte on the wire, so any value is limited to 0..255.
            get { return (byte)this[Fields.CSQ.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.CSQ.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the number of GPS satellites.
        /// </summary>
        /// <value>
        /// The number GPS sats.
        /// </value>
        public byte NumGpsSats
        {
            get { return (byte)this[Fields.NumGpsSats.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.NumGpsSats.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the GPS hdop.
        /// </summary>
        /// <value>
        /// The GPS hdop.
        /// </value>
        public byte GpsHdop
        {
            get { return (byte)this[Fields.GpsHdop.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.GpsHdop.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        
        #endregion

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public byte Status
        {
            // The three flag properties below are all decoded from this one byte, so changing it
            // changes all three at once.
            get { return (byte)this[Fields.InstallStatus.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.InstallStatus.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets a value indicating whether [calibration button was pressed].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [calibration button was pressed]; otherwise, <c>false</c>.
        /// </value>
        public bool CalibrationButtonPressed { get { return (Status & 0x01) == 0x01; } }

        /// <summary>
        /// Gets a value indicating whether [fixed onsatellite].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [fixed onsatellite]; otherwise, <c>false</c>.
        /// </value>
        public bool FixedOnSatellite { get { return (Status & 0x02) == 0x02; } }

        /// <summary>
        /// Gets a value indicating whether [ack from server].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [ack from server]; otherwise, <c>false</c>.
        /// </value>
        public bool AckFromServer { get { return (Status & 0x04) == 0x04; } }

        #region ITimeStampModifierMessage

        /// <summary>
        /// Gets or sets the stamp.
        /// </summary>
        /// <value>
        /// The stamp.
        /// </value>
        public DateTime TimeStamp
        {
            // Keyed by the literal "TimeStamp", which must match the name the constructors give
            // the field and the XML attribute name.
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                // Public setter, unlike the field setters, so callers can restamp the message and
                // the buffer is rewritten to match.
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has valid time stamp.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has valid time stamp; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidTimeStamp { get { return ((ITimeStampField)this["TimeStamp"]).IsValid; } }

        #endregion

        #endregion

        #region Ctor

        /// <summary>
        /// Default instance takes the current time as its timestamp, so two default messages
        /// usually differ in their bytes.
        /// </summary>
        public U2HEndInstallationExMessage()
            : this(0, 0, 0, 0, 0, 0, 0, 0, FastDateTime.Now)
        {
            
        }

        /// <summary>
        /// Sizes the base from COMMAND.DataLength, while ConstantSize uses the locally summed size,
        /// so the two have to agree.
        /// </summary>
        public U2HEndInstallationExMessage(UInt32 uiUnitId, Int16 shCalibX, Int16 shCalibY, Int16 shVoltage, byte byCsq, byte byNumGpsSats, byte byGpsHdop, byte byStatus, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // AddField order sets the byte layout. Status comes first on the wire even though it
            // is listed last in the parameters, and reordering these calls changes the format.
            AddField(new UnitMessageFieldByte(Fields.InstallStatus.Name, byStatus));
            AddField(new UnitMessageFieldShort(Fields.CalibX.Name, shCalibX));
            AddField(new UnitMessageFieldShort(Fields.CalibY.Name, shCalibY));
            AddField(new UnitMessageFieldShort(Fields.Voltage.Name, shVoltage));
            AddField(new UnitMessageFieldByte(Fields.CSQ.Name, byCsq));
            AddField(new UnitMessageFieldByte(Fields.NumGpsSats.Name, byNumGpsSats));
            AddField(new UnitMessageFieldByte(Fields.GpsHdop.Name, byGpsHdop));
            AddField(new TimeStampField(dtTimeStamp));
           
            // Serialises the fields only after all of them are registered, so the buffer covers
            // the whole layout.
            FieldsToBuffer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="U2HEndInstallationExMessage"/> class.
        /// </summary>
        /// <param name="bytarUnitHealthMessage">A byte array of a U2H End Installation Ex Message.</param>
        public U2HEndInstallationExMessage(byte[] bytarUnitHealthMessage)
            : base(COMMAND, bytarUnitHealthMessage, false)
        {
            
            // Must match the order in the value constructor exactly, or BufferToFields will decode
            // bytes into the wrong fields.
            AddField(new UnitMessageFieldByte(Fields.InstallStatus.Name));
            AddField(new UnitMessageFieldShort(Fields.CalibX.Name));
            AddField(new UnitMessageFieldShort(Fields.CalibY.Name));
            AddField(new UnitMessageFieldShort(Fields.Voltage.Name));
            AddField(new UnitMessageFieldByte(Fields.CSQ.Name));
            AddField(new UnitMessageFieldByte(Fields.NumGpsSats.Name));
            AddField(new UnitMessageFieldByte(Fields.GpsHdop.Name));
            // Created empty here, and its value comes from the buffer.
            AddField(new TimeStampField("TimeStamp"));

            // Decodes the raw bytes into the fields just registered, so it has to run after every
            // AddField.
            BufferToFields();
        }

        #endregion
        
        #region IBaseUnitMessage interface

        /// <summary>
        /// Gets the size of the constant.
        /// </summary>
        /// <value>
        /// The size of the constant.
        /// </value>
        public override int ConstantSize
        {
            // Base header size plus this payload, for example header + 2+2+2+1+1+1+1+6+1 when the
            // named fields have these widths.
            get { return base.ConstantSize + UNIT_U2H_END_INSTALLATION_EX_MESSAGE_SIZE; }
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Reads the message from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        /// <remarks>You must read one element past your node to get a node</remarks>
        public override void ReadXml(XmlReader reader)
        {
            // The base consumes its own part of the XML before this element is searched for.
            base.ReadXml(reader);
            // Attributes below are read from the command-named element that WriteXml produces.
            reader.ReadToElement(Command.Name);
            // A missing attribute gives null from GetAttribute, and short.Parse then throws, so
            // every attribute is required.
            CalibX = short.Parse(reader.GetAttribute(Fields.CalibX.Name));
            CalibY = short.Parse(reader.GetAttribute(Fields.CalibY.Name));
            Voltage = short.Parse(reader.GetAttribute(Fields.Voltage.Name));
            CSQ = byte.Parse(reader.GetAttribute(Fields.CSQ.Name));
            NumGpsSats = byte.Parse(reader.GetAttribute(Fields.NumGpsSats.Name));
            GpsHdop = byte.Parse(reader.GetAttribute(Fields.GpsHdop.Name));
            // Each setter rewrites the whole buffer, so this method re-serialises once per
            // attribute.
            Status = byte.Parse(reader.GetAttribute(Fields.InstallStatus.Name));
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts a message to its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(Fields.CalibX.Name, CalibX.ToString());
            writer.WriteAttributeString(Fields.CalibY.Name, CalibY.ToString());
            writer.WriteAttributeString(Fields.Voltage.Name, Voltage.ToString());
            // VoltageAvg is written out but ReadXml never reads it back, so it is output only and
            // always 0.
            writer.WriteAttributeString(Fields.VoltageAvg.Name, VoltageAvg.ToString());
            writer.WriteAttributeString(Fields.CSQ.Name, CSQ.ToString());
            writer.WriteAttributeString(Fields.NumGpsSats.Name, NumGpsSats.ToString());
            writer.WriteAttributeString(Fields.GpsHdop.Name, GpsHdop.ToString());
            writer.WriteAttributeString(Fields.InstallStatus.Name, Status.ToString());
            // DateTime.ToString drops sub-second precision, so a round trip through XML can lose
            // milliseconds.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion


    }
}
