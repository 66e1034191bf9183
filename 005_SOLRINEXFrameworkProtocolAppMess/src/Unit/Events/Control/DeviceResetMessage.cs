/*
 * Defines the device-reset event message, which adds one byte-sized reset cause to the common unit
 * message data. It can be built from values, rebuilt from a raw byte buffer, or filled from XML.
 * Each path first registers the cause field and then syncs it with the buffer: FieldsToBuffer once
 * the value is known, or BufferToFields once the empty slot exists.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.App.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Control;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;


namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events.Control
{
    /// <summary>
    /// Unit Device Reset message
    /// </summary>
    public class DeviceResetMessage : BaseUnitMessage, IDeviceResetMessage
    {
        /// <summary>
        /// Defaults are both timestamps set to the current UTC time, unit id 0, firmware version -1
        /// and the cause enum's zero value.
        /// </summary>
        public DeviceResetMessage()
            : this(DateTime.UtcNow, DateTime.UtcNow, 0, -1, default(DeviceResetCause)) { }
        public DeviceResetMessage(DateTime msgTime, DateTime rcvTime, uint unitId, int unitFWVersion, DeviceResetCause restCause)
            : base(EventsCtrlCategoryMessages.Messages.DeviceReset, msgTime, rcvTime, unitId, unitFWVersion)
        {
            // The cause is stored as a single byte, so the enum is cast down here and in the
            // setter. The field must be added before FieldsToBuffer runs, or the buffer would not
            // include it.
            AddField(new MessageFieldByte(Fields.ResetCause, (Byte)restCause));
            FieldsToBuffer();
        }
        public DeviceResetMessage(byte[] msgBuffer)
            : base(EventsCtrlCategoryMessages.Messages.DeviceReset, msgBuffer)
        {
            // Registers the field with a zero placeholder so BufferToFields has a slot to read the
            // cause into.
            AddField(new MessageFieldByte(Fields.ResetCause.Name, 0));
            BufferToFields();
        }

        public DeviceResetCause ResetCause
        {
            get { return (DeviceResetCause)this[Fields.ResetCause.Name].GetValue(); }
            private set { ((MessageFieldByte)this[Fields.ResetCause.Name]).SetValue((Byte)value); }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // The base part is read first, then the reader moves to this message's own element.
            // FieldsToBuffer afterwards keeps the buffer in step with the cause just read, and
            // WriteXml below emits the same element in the same order.
            reader.ReadToElement(EventsCtrlCategoryMessages.Messages.DeviceReset.Name);
            ResetCause = (DeviceResetCause)reader.ReadAttributeAsEnum(Fields.ResetCause.Name, typeof(DeviceResetCause));
            FieldsToBuffer();
        }
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(EventsCtrlCategoryMessages.Messages.DeviceReset.Name);
            writer.WriteAttributeEnum(Fields.ResetCause.Name, ResetCause);
            writer.WriteEndElement();
        }

        public override string ToString()
        {
            // Appends the field name and the enum's name to the base text.
            return string.Format("{0}, {1}: {2}", base.ToString(), Fields.ResetCause.Name, ResetCause);
        }

    }
}
