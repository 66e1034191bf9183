using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// This message is sent from the unit to the system when the unit app.etector
    /// is trigged to send some alert notification information
    /// </summary>
    public class U2HMobileMonitoringMessage : BaseU2HMessage, IU2HMobileMonitoringMessage
    {
        #region variables

        /// <summary>
        /// The command identifies this message type both in the binary header and as the XML
        /// element name, so both sides must use the same entry.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.MobileMonitoring.Command;
        /// <summary>
        /// The 7 extra bytes are the fixed fields without a size constant here: build number (2),
        /// four single bytes (4), and one more byte that this file does not account for; the
        /// variable MonitoringData length is added on top per instance.
        /// </summary>
        private static readonly int UNIT_U2H_MOBILE_MONITORING_MESSAGE_SIZE = 7 + Fields.AppVersion.Size +
                                                                              Fields.BuildNumber.Size +
                                                                              Fields.OperatingSystem.Size +
                                                                              Fields.UserMode.Size +
                                                                              Fields.UserType.Size +
                                                                              Fields.MonitorType.Size;

        #endregion variables

        /// <summary>
        /// Default Constructor
        /// </summary>
        public U2HMobileMonitoringMessage()
            : this(0, string.Empty, 0, 0, 0, 0, 0, string.Empty, FastDateTime.Now)
        {
        }

        /// <summary>
        /// Constructor with all the needed parameters
        /// </summary>
        /// <param name="uiUnitId">The Unit's Id</param>
        /// <param name="appVersion">The Unit's application version 'X.X.X.X'</param>
        /// <param name="shBuildNumber">The Unit's application build number</param>
        /// <param name="byOperatingSystem">The Unit's Operating System – { 1 = Windows CE, 2 = Other }</param>
        /// <param name="byUserMode">Represents the override mode status of the Unit – { 0 = Override off, 1 = Override on }</param>
        /// <param name="byUserType">The authorization level of user that changed the override mode status
        /// ex) { 0 = Constant (NO OVERRIDE), 1 = Driver }, { 2 = Service – Manual Override, 3 = Service – Automatic overide by currentMotionType change }</param>
        /// <param name="byMonitorType">The state of app.etector; 
        /// ex) { 0 = IDLE, 1 = POWER SAVING, 2 = ON SCREEN, 3 = OFF SCREEN, 4 = BACKGROUND }</param>
        /// <param name="monitoringDataMessage">monitoringData</param>
        /// <param name="dtTimeStamp">TimeStamp</param>
        public U2HMobileMonitoringMessage(UInt32 uiUnitId,
                                          string appVersion,
                                          Int16 shBuildNumber,
                                          byte byOperatingSystem,
                                          byte byUserMode,
                                          byte byUserType,
                                          byte byMonitorType,
                                          string monitoringDataMessage,
                                          DateTime dtTimeStamp)
                : base(
                    COMMAND,
                    (Int16)(UNIT_U2H_MOBILE_MONITORING_MESSAGE_SIZE + monitoringDataMessage.Length),
                    uiUnitId,
                    false)
        {
            // Fields are added in wire order; the buffer constructor must add the same fields in
            // the same order or BufferToFields reads each value from the wrong offset.
            AddField(new UnitMessageFieldString(Fields.AppVersion, appVersion));

            AddField(new UnitMessageFieldShort(Fields.BuildNumber.Name, shBuildNumber));

            AddField(new UnitMessageFieldByte(Fields.OperatingSystem.Name, byOperatingSystem));

            AddField(new UnitMessageFieldByte(Fields.UserMode.Name, byUserMode));

            AddField(new UnitMessageFieldByte(Fields.UserType.Name, byUserType));

            AddField(new UnitMessageFieldByte(Fields.MonitorType.Name, byMonitorType));

            // The monitoring text field is sized to the exact string length, so its width differs
            // between instances.
            AddField(new UnitMessageFieldString(
                Fields.MonitoringData.Name,
                (Int16)monitoringDataMessage.Length,
                monitoringDataMessage));

            // The timestamp goes last, after the variable-length text, so its offset moves with
            // the text length.
            AddField(new TimeStampField(dtTimeStamp));
            // Serializes the fields just added so the buffer matches the constructor arguments.
            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor with buffer used when receiving message
        /// </summary>
        /// <param name="monitoringDataMessage">monitoring data buffer</param>
        public U2HMobileMonitoringMessage(byte[] monitoringDataMessage)
            : base(COMMAND, monitoringDataMessage, false)
        {
            // On receive, the field order must mirror the sending constructor.
            AddField(new UnitMessageFieldString(
                     Fields.AppVersion.Name,
                     Fields.AppVersion.Size,
                     Fields.AppVersion.Size));

            AddField(new UnitMessageFieldShort(Fields.BuildNumber.Name));

            AddField(new UnitMessageFieldByte(Fields.OperatingSystem.Name));

            AddField(new UnitMessageFieldByte(Fields.UserMode.Name));

            AddField(new UnitMessageFieldByte(Fields.UserType.Name));

            AddField(new UnitMessageFieldByte(Fields.MonitorType.Name));

            // The text width is whatever remains after the fixed part: buffer length minus
            // ConstantSize. A buffer shorter than ConstantSize gives a negative width.
            AddField(new UnitMessageFieldString(
                     Fields.MonitoringData.Name,
                     (Int16)(monitoringDataMessage.Length - ConstantSize),
                     (Int16)(monitoringDataMessage.Length - ConstantSize)));

            AddField(new TimeStampField("TimeStamp"));

            // Runs only after every field is registered, because it fills fields in the order they
            // were added.
            BufferToFields();
        }

        #region public

        /// <summary>
        /// Gets the AppVersion 
        /// </summary>
        public string AppVersion
        {
            get
            {
                return (string)this[Fields.AppVersion.Name].GetValue();
            }
            // Each private setter rewrites the whole buffer, so after ReadXml the binary form
            // matches the XML values.
            private set
            {
                ((UnitMessageFieldString)this[Fields.AppVersion.Name]).SetValue(value, false);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the BuildNumber 
        /// </summary>
        public short BuildNumber
        {
            get
            {
                return (short)this[Fields.BuildNumber.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.BuildNumber.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the OperatingSystem
        /// </summary>
        public byte OperatingSystem
        {
            get
            {
                return (byte)this[Fields.OperatingSystem.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.OperatingSystem.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the app.etector UserMode
        /// </summary>
        public byte UserMode
        {
            get
            {
                return (byte)this[Fields.UserMode.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.UserMode.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the app.etector UserType
        /// </summary>
        public byte UserType
        {
            get
            {
                return (byte)this[Fields.UserType.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.UserType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the app.etector MonitorType
        /// </summary>
        public byte MonitorType
        {
            get
            {
                return (byte)this[Fields.MonitorType.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.MonitorType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the MonitoringData
        /// </summary>
        public string MonitoringData
        {
            get
            {
                return (string)this[Fields.MonitoringData.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldString)this[Fields.MonitoringData.Name]).SetValue(value, false);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets and sets the message's timestamp
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return (DateTime)this["TimeStamp"].GetValue();
            }
            set
            {
                ((TimeStampField) this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Returns true if the timestamp is valid
        /// </summary>
        public bool IsValidTimeStamp
        {
            get
            {
                return ((ITimeStampField)this["TimeStamp"]).IsValid;
            }
        }


        /// <summary>
        /// Header size from the base plus this message's fixed fields; the buffer constructor uses
        /// it to work out how much of the buffer is monitoring text.
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_MOBILE_MONITORING_MESSAGE_SIZE;
            }
        }

        /// <summary>
        /// Read the object data from an XmlReader
        /// </summary>
        /// <param name="reader"></param>
        public override void ReadXml(XmlReader reader)
        {
            // The base reads the common header first; the attributes here then come from the
            // element named after the command.
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            AppVersion = reader.GetAttribute(Fields.AppVersion.Name);
            // A missing attribute makes Parse throw, so every numeric attribute written by
            // WriteXml is required on read.
            BuildNumber = short.Parse(reader.GetAttribute(Fields.BuildNumber.Name));
            OperatingSystem = byte.Parse(reader.GetAttribute(Fields.OperatingSystem.Name));
            UserMode = byte.Parse(reader.GetAttribute(Fields.UserMode.Name));
            UserType = byte.Parse(reader.GetAttribute(Fields.UserType.Name));
            MonitorType = byte.Parse(reader.GetAttribute(Fields.MonitorType.Name));
            // The monitoring text is reset through the field's SetValue, which sizes the field to
            // it; the data length comes from the header read by the base.
            MonitoringData = reader.GetAttribute(Fields.MonitoringData.Name);
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert the BaseMessage into Xml
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(XmlWriter writer)
        {
            // Attribute names and order mirror ReadXml; renaming one breaks round-tripping.
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.AppVersion.Name, AppVersion);
            writer.WriteAttributeString(Fields.BuildNumber.Name, BuildNumber.ToString());
            writer.WriteAttributeString(Fields.OperatingSystem.Name, OperatingSystem.ToString());
            writer.WriteAttributeString(Fields.UserMode.Name, UserMode.ToString());
            writer.WriteAttributeString(Fields.UserType.Name, UserType.ToString());
            writer.WriteAttributeString(Fields.MonitorType.Name, MonitorType.ToString());
            writer.WriteAttributeString(Fields.MonitoringData.Name, MonitoringData);
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion public
    }
}
