/*
 * Carries a mobile app's monitoring report: six fields counted as fixed size (app version, build
 * number, OS, user mode, user type, monitor type), followed by a variable-length MonitoringData
 * string, on top of BaseUnitMessage. The creating constructor adds the fields with values and by
 * default builds the buffer. The byte-array constructor derives the data length from what is left
 * of the buffer after the header and the fixed fields, then fills the fields from it. ReadXml and
 * WriteXml map every field to an attribute of one element, and ReadXml rebuilds the buffer.
 */
using System;
using System.Xml;
using JetBrains.Annotations;

using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maintenance;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using AppFields = SOLRINEX.Framework.Protocol.App.Message.Fields;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Maintenance
{
    /// <summary>
    /// MobileMonitoring Message:
    /// Sent by MPLC to Server to report mobile phone monitoring information.
    /// </summary>
    [PublicAPI]
    public class MobileMonitoringMessage : BaseUnitMessage, IMobileMonitoringMessage
    {
        /// <summary>
        /// Byte count of the six fields before MonitoringData. The byte-array constructor subtracts
        /// it and the base ConstantSize from the buffer length; for example, a 100-byte buffer with
        /// ConstantSize 20 and this sum 30 leaves 50 bytes of monitoring data.
        /// </summary>
        private static readonly int MONITORING_CONST_FIELDS_SIZE = AppFields.AppVersion.Size + AppFields.BuildNumber.Size + AppFields.OperatingSystem.Size + AppFields.UserMode.Size + AppFields.UserType.Size + AppFields.MonitorType.Size;

        #region Properties (7)

        /// <summary>
        /// String representing APP versiom.
        /// </summary>
        public string AppVersion
        {
            // The getters unbox with direct casts, so each field's stored value must have exactly
            // the cast type, or an InvalidCastException is thrown.
            get { return (string)this[AppFields.AppVersion.Name].GetValue(); }
            private set { ((MessageFieldString)this[AppFields.AppVersion.Name]).SetValue(value, false); }
        }

        /// <summary>
        /// The Current's APP Build .
        /// </summary>
        public short BuildNumber
        {
            get { return (short)this[AppFields.BuildNumber.Name].GetValue(); }
            private set { ((MessageFieldShort)this[AppFields.BuildNumber.Name]).SetValue(value); }
        }

        /// <summary>
        /// The OS the App Is working on
        /// </summary>
        public byte OperatingSystem
        {
            get { return (byte)this[AppFields.OperatingSystem.Name].GetValue(); }
            private set { ((MessageFieldByte)this[AppFields.OperatingSystem.Name]).SetValue(value); }
        }

        /// <summary>
        /// The APP Mode: Development/Testing/Production
        /// </summary>
        public byte UserMode
        {
            get { return (byte)this[AppFields.UserMode.Name].GetValue(); }
            private set { ((MessageFieldByte)this[AppFields.UserMode.Name]).SetValue(value); }
        }

        /// <summary>
        /// The type of the user Driver/Commander...
        /// </summary>
        public byte UserType
        {
            get { return (byte)this[AppFields.UserType.Name].GetValue(); }
            private set { ((MessageFieldByte)this[AppFields.UserType.Name]).SetValue(value); }
        }

        public byte MonitorType
        {
            get { return (byte)this[AppFields.MonitorType.Name].GetValue(); }
            private set { ((MessageFieldByte)this[AppFields.MonitorType.Name]).SetValue(value); }
        }

        public string MonitoringData
        {
            get { return (string)this[AppFields.MonitoringData.Name].GetValue(); }
            private set { ((MessageFieldString)this[AppFields.MonitoringData.Name]).SetValue(value, false); }
        }

        #endregion Properties

        #region Конструкторы

        /// <summary>
        /// Defaults: both times are now in UTC, unit id 0, firmware -1, empty strings, build number
        /// short.MinValue and all byte fields 0.
        /// </summary>
        public MobileMonitoringMessage()
            : this(DateTime.UtcNow, DateTime.UtcNow, 0, -1, string.Empty, Int16.MinValue, 0, 0, 0, 0, string.Empty)
        {
        }

        /// <summary>
        /// Метод создания сообщения.
        /// </summary>
        public MobileMonitoringMessage(DateTime msgTime, DateTime rcvTime,
                            uint unitId, int unitFWVersion, string appVersion, short shBuildNumber,
                            byte byOperatingSystem, byte byUserMode, byte byUserType,
                            byte byMonitorType, string monitoringData, bool isCompleted = true)
            : base(MaintenanceCategoryMessages.Messages.MobileMonitoring, msgTime, rcvTime, unitId, unitFWVersion)
        {
            AddField(new MessageFieldString(AppFields.AppVersion, appVersion, false));
            AddField(new MessageFieldShort(AppFields.BuildNumber.Name, shBuildNumber));
            AddField(new MessageFieldByte(AppFields.OperatingSystem.Name, byOperatingSystem));
            AddField(new MessageFieldByte(AppFields.UserMode.Name, byUserMode));
            AddField(new MessageFieldByte(AppFields.UserType.Name, byUserType));

            AddField(new MessageFieldByte(AppFields.MonitorType.Name, byMonitorType));
            // The data field's length is the string's character count cast to short. A null string
            // throws here, and a length over 32767 wraps to a negative value.
            AddField(new MessageFieldString(AppFields.MonitoringData.Name, (short)monitoringData.Length, monitoringData, false));

            // isCompleted defaults to true; when it is false, FieldsToBuffer is not called.
            if (isCompleted)
            {
                FieldsToBuffer();
            }
        }

        #endregion Конструкторы

        #region Конструкторы
        ///<summary>
        /// Deserialize the message from byte array
        /// ctor
        ///</summary>
        public MobileMonitoringMessage(byte[] msgBuffer, bool bIsCompleated = true)
            : base(MaintenanceCategoryMessages.Messages.MobileMonitoring, msgBuffer)
        {
            // The monitoring data size is whatever remains of the buffer after the header
            // (ConstantSize) and the fixed fields. A buffer shorter than both gives a negative
            // size, which the short casts below pass on.
            int sizeOfMonitoringData = msgBuffer.Length - ConstantSize - MONITORING_CONST_FIELDS_SIZE;

            AddField(new MessageFieldString(AppFields.AppVersion, AppFields.AppVersion.Size));
            AddField(new MessageFieldShort(AppFields.BuildNumber.Name, AppFields.BuildNumber.Size));
            AddField(new MessageFieldByte(AppFields.OperatingSystem.Name, (byte)AppFields.OperatingSystem.Size));
            AddField(new MessageFieldByte(AppFields.UserMode.Name, (byte)AppFields.UserMode.Size));
            AddField(new MessageFieldByte(AppFields.UserType.Name, (byte)AppFields.UserType.Size));

            AddField(new MessageFieldByte(AppFields.MonitorType.Name, (byte)AppFields.MonitorType.Size));
            // The derived size, cast to short, is passed for both size arguments.
            AddField(new MessageFieldString(AppFields.MonitoringData.Name, (short)sizeOfMonitoringData, (short)sizeOfMonitoringData));

            if (bIsCompleated)
            {
                // Overwrites the fields' initial values with the values decoded from msgBuffer.
                BufferToFields();
            }
        }

        #endregion Конструкторы
        #region Implementation of IXmlSerializable
        
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(MaintenanceCategoryMessages.Messages.MobileMonitoring.Name);

            // String attributes are assigned as read, so a missing one becomes null. Numeric
            // attributes go through TryParse and are assigned only when they parse, otherwise
            // keeping the previous value (for example short.MinValue for BuildNumber after the
            // parameterless constructor).
            AppVersion = reader.GetAttribute(AppFields.AppVersion.Name);
            short buildNumber;
            if (short.TryParse(reader.GetAttribute(AppFields.BuildNumber.Name), out buildNumber)) BuildNumber = buildNumber;
            byte byteValue;
            if (byte.TryParse(reader.GetAttribute(AppFields.OperatingSystem.Name), out byteValue)) OperatingSystem = byteValue;
            if (byte.TryParse(reader.GetAttribute(AppFields.UserMode.Name), out byteValue)) UserMode = byteValue;
            if (byte.TryParse(reader.GetAttribute(AppFields.UserType.Name), out byteValue)) UserType = byteValue;
            if (byte.TryParse(reader.GetAttribute(AppFields.MonitorType.Name), out byteValue)) MonitorType = byteValue;
            MonitoringData = reader.GetAttribute(AppFields.MonitoringData.Name);

            // Rebuilds the byte buffer from the values just read.
            FieldsToBuffer();
           
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Writes one element named after the MobileMonitoring message with every field as an
            // attribute, which is the shape ReadXml expects.
            writer.WriteStartElement(MaintenanceCategoryMessages.Messages.MobileMonitoring.Name);

            writer.WriteAttributeString(AppFields.AppVersion.Name, AppVersion);
            writer.WriteAttributeString(AppFields.BuildNumber.Name, BuildNumber.ToString());
            writer.WriteAttributeString(AppFields.OperatingSystem.Name, OperatingSystem.ToString());
            writer.WriteAttributeString(AppFields.UserMode.Name, UserMode.ToString());
            writer.WriteAttributeString(AppFields.UserType.Name, UserType.ToString());
            writer.WriteAttributeString(AppFields.MonitorType.Name, MonitorType.ToString());

            writer.WriteAttributeString(AppFields.MonitoringData.Name, MonitoringData);

            writer.WriteEndElement();
        }

        public override string ToString()
        {
            // Adds only MonitoringData to the base text; the other fields are not shown.
            return string.Format("{0}, {1}: {2}", base.ToString(), AppFields.MonitoringData.Name, MonitoringData);
        }
        #endregion
    }
}
