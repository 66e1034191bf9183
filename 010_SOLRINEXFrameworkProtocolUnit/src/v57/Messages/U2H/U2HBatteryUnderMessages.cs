/*
 * Defines a shared base for unit-to-host messages whose only body field is a timestamp, plus two
 * battery-level messages that add nothing but their command. The base registers the timestamp
 * field and either serializes it from a value or parses it from a received buffer. Setting
 * TimeStamp re-serializes the buffer. In XML the base writes a U2HDefault element holding the
 * time. Each derived class then writes an empty element named after its command, which its ReadXml
 * seeks after the base has read its part.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public abstract class U2HDefaultMessage : BaseU2HMessage, ITimeStampMessage, ITimeStampModifierMessage
    {
        /// <summary>
        /// This size is added to the base ConstantSize for every message built on this class.
        /// </summary>
        private const int UNIT_U2H_DEFAULT_MESSAGE_SIZE = 7;

        protected U2HDefaultMessage(uint uiUnitId, IBaseUnitCommand cmd, short length, DateTime timepstamp)
            : base(cmd, length, uiUnitId, false)
        {
            AddField(new TimeStampField(timepstamp));

            FieldsToBuffer();
        }


        protected U2HDefaultMessage(IBaseUnitCommand cmd, byte[] msgBuffer)
            : base(cmd, msgBuffer, false)
        {
            // The parsing path registers the field as TimeStamp, the key the properties below look
            // up. BufferToFields then fills it from the buffer.
            AddField(new TimeStampField("TimeStamp"));

            BufferToFields();
        }

        #region ITimeStampMessage Members

        public DateTime TimeStamp
        {
            // Goes through the base indexer to the TimeStamp field and unboxes its value as a
            // DateTime.
            get { return (DateTime)base["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion

        public bool IsValidTimeStamp
        {
            // Validity comes from the timestamp field's own check of the stored time.
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        public override Int32 ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_DEFAULT_MESSAGE_SIZE; }
        }

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement("U2HDefault");

            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement("U2HDefault");

            // The invariant general format carries whole seconds only. Fractional seconds and the
            // DateTime kind are therefore not written and do not survive a round trip through
            // ReadXml.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));

            writer.WriteEndElement();
        }
        #endregion
    }

    /// <summary>
    /// 25% battery remaining message class.
    /// </summary>
    public class U2HBatteryUnder25Message : U2HDefaultMessage, IU2HBatteryUnder25Message
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.BatteryUnder25.Command;

        #region Constructors

        /// <summary>
        /// Defaults to unit id 0 and the current time from FastDateTime.
        /// </summary>
        public U2HBatteryUnder25Message()
            : this(0, FastDateTime.Now)
        {
        }

        /// <summary>
        /// The command's DataLength is passed to the base as the message length.
        /// </summary>
        public U2HBatteryUnder25Message(UInt32 uiUnitId, System.DateTime timepstamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, timepstamp)
        {
        }

        public U2HBatteryUnder25Message(Byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
        }

        #endregion

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Moves past the U2HDefault element read by the base to this message's own empty
            // element.
            reader.ReadToElement(COMMAND.Name);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);

            writer.WriteEndElement();
        }

        #endregion
    }


    /// <summary>
    /// 4% battery remaining message class.
    /// </summary>
    public class U2HBatteryUnder4Message : U2HDefaultMessage, IU2HBatteryUnder4Message
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.BatteryUnder4.Command;

        #region Constructors

        /// <summary>
        /// Defaults to unit id 0 and the current time from FastDateTime.
        /// </summary>
        public U2HBatteryUnder4Message()
            : this(0, FastDateTime.Now)
        {
        }

        public U2HBatteryUnder4Message(UInt32 uiUnitId, System.DateTime timepstamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, timepstamp)
        {
        }

        public U2HBatteryUnder4Message(Byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
        }

        #endregion

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Moves past the U2HDefault element read by the base to this message's own empty
            // element.
            reader.ReadToElement(COMMAND.Name);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);

            writer.WriteEndElement();
        }

        #endregion
    }
}
