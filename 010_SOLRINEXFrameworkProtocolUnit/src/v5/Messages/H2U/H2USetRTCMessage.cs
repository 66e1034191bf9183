/*
 * Represents a host-to-unit message whose only payload is a TimeStampField. Both constructors
 * register that field and then bring it and the raw buffer into step: the value constructor writes
 * the field into the buffer, and the buffer constructor reads the buffer into the field. The
 * TimeStamp setter rebuilds the buffer, and the XML reader goes through that setter, so reading
 * XML also keeps the buffer current. In XML the timestamp is an invariant-culture attribute on an
 * element named after the command.
 */
#region Using Directives

using System;

using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

using SOLRINEX.Framework.Protocol.Unit.v5.Message;

using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    public class H2USetRTCMessage : BaseH2UMessage, IH2USetRTCMessage
    {
        #region Constructors

        private const int UNIT_H2U_SET_RTC_MESSAGE_SIZE = 7;

        /// <summary>
        /// Shared by every instance; it gives both the XML element name and the fixed data length
        /// handed to the base.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.SetRTC.Command;

        /// <summary>
        /// Defaults to unit 0 and the local clock at the moment of construction.
        /// </summary>
        public H2USetRTCMessage()
            : this(0, DateTime.Now)
        {
        }

        public H2USetRTCMessage(uint uiUnitId, DateTime dtTime)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new TimeStampField(dtTime));
            // Must run after AddField; until then the buffer does not hold the timestamp.
            FieldsToBuffer();
        }

        // Create a Read message from buffer
        public H2USetRTCMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
            // The name here is the key the TimeStamp accessor looks up, so the two must match.
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        #endregion

        #region Accessors

        public DateTime TimeStamp
        {
            get { return (DateTime)this[("TimeStamp")].GetValue(); }
            set
            {
                ((TimeStampField)this[("TimeStamp")]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            // Adds seven bytes to the base constant size.
            get { return base.ConstantSize + UNIT_H2U_SET_RTC_MESSAGE_SIZE; }
        }

        #endregion

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            reader.ReadToElement(COMMAND.Name);
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
