/*
 * Host-to-unit message that sets the unit's clock, carrying one TimeStampField. The value
 * constructor encodes the given time and the buffer constructor decodes it. The TimeStamp setter
 * re-encodes through FieldsToBuffer so that the buffer tracks the property. The XML form stores
 * the time as an invariant-culture attribute after the base content.
 */
using System;
using System.Globalization;
using System.Xml;

using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    public class H2USetRTCMessage : BaseH2UMessage, IH2USetRTCMessage, IH2USetRTCMessageModifier
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.SetRTC.Command;
        /// <summary>
        /// Added to the base constant size in ConstantSize; the value constructor takes its length
        /// from COMMAND.DataLength instead.
        /// </summary>
        private const int UNIT_H2U_SET_RTC_MESSAGE_SIZE = 7;

        /// <summary>
        /// Uses unit id 0 and the current time from FastDateTime.Now.
        /// </summary>
        public H2USetRTCMessage()
            : this(0, FastDateTime.Now)
        {
        }

        public H2USetRTCMessage(uint uiUnitId, DateTime dtTime)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            AddField(new TimeStampField(dtTime));
            FieldsToBuffer();
        }

        public H2USetRTCMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, 0, false)
        {
            // The field is named TimeStamp, which is the key that the property and the XML methods
            // look up.
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_H2U_SET_RTC_MESSAGE_SIZE; }
        }

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            // The default DateTime format writes whole seconds only, so fractions of a second and
            // the DateTime kind do not survive the XML round trip.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion

    }
}
