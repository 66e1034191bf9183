using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// A U2H GPS message
    /// </summary>
    public class U2HGPSMessage : BaseU2HMessage, IU2HGPSMessage
    {
        #region Members.

        /// <summary>
        /// The message command
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.GPS.Command;

        /// <summary>
        /// The time stamp field name
        /// </summary>
        private const string TIME_STAMP_FIELD_NAME = "TimeStamp";

        /// <summary>
        /// The unit u2 h GPS message size.
        /// </summary>
        protected const int UNIT_U2H_GPS_MESSAGE_SIZE = 7;

        #endregion

        #region C'tor(s).

        /// <summary>
        /// Default ctor
        /// </summary>
        public U2HGPSMessage()
            : this(0, string.Empty, DateTime.Now)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="uiUnitId">Unit id</param>
        /// <param name="sGPSRMC">the GPS RMC</param>
        /// <param name="dtTimeStamp">the time stamp</param>
        public U2HGPSMessage(uint uiUnitId, string sGPSRMC, DateTime dtTimeStamp)
            : base(COMMAND, (short) (UNIT_U2H_GPS_MESSAGE_SIZE + sGPSRMC.Length), uiUnitId, false)
        {
            // Fields are added in wire order, so the RMC string is packed first and the time stamp
            // after it. The message length passed to the base is the fixed part plus the RMC
            // length, so a longer sentence grows the buffer. For example, a 60-character sentence
            // gives 7 + 60 = 67.
            AddField(new UnitMessageFieldString(RMC.Name, RMC.Size, sGPSRMC));
            AddField(new TimeStampField(dtTimeStamp));

            // Set fields to buffer
            FieldsToBuffer();
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="bytarGPSMessage">The message buffer</param>
        public U2HGPSMessage(byte[] bytarGPSMessage)
            : base(COMMAND, bytarGPSMessage, false)
        {
            // The RMC length is not sent, so it is derived as the buffer length minus
            // ConstantSize. Adding fields in the same order as the other constructor keeps the
            // reader and the writer aligned.
            AddField(new UnitMessageFieldString(RMC.Name, (short) (bytarGPSMessage.Length - ConstantSize), RMC.Size));
            // The time stamp follows the variable-length RMC string, so it can only be located
            // once the RMC length above is known.
            AddField(new TimeStampField(TIME_STAMP_FIELD_NAME));

            // Set buffer to fields
            BufferToFields();
        }
        #endregion

        #region Properties.

        /// <summary>
        /// A  access to the GPS RMC
        /// </summary>
        public string GPSRMC
        {
            // Reading this property parses nothing; it returns the value the field holds after
            // BufferToFields or the last SetValue.
            get { return (string) this[RMC.Name].GetValue();}
            // The setter is private and only ReadXml uses it. Every change repacks the whole
            // buffer so that the buffer and the field values never disagree.
            private set
            {
                ((UnitMessageFieldString)this[RMC.Name]).SetValue(value, false);

                // Set fields to buffer
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the message time stamp
        /// </summary>
        public DateTime TimeStamp
        {
            // The cast assumes the field stores a DateTime, which holds because it is always
            // registered as a TimeStampField.
            get {  return (DateTime) this[TIME_STAMP_FIELD_NAME].GetValue(); }
            set
            {
                ((TimeStampField) this[TIME_STAMP_FIELD_NAME]).SetValue(value);

                // Set fields to buffer
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Is the Time Stamp valid
        /// </summary>
        public bool IsValidTimeStamp
        {
            // The field reports whether its decoded value is valid, so check this before trusting
            // TimeStamp on a message built from a buffer.
            get { return ((ITimeStampField) this[TIME_STAMP_FIELD_NAME]).IsValid; }
        }

        #endregion

        #region Overrides.

        /// <summary>
        /// Gets the header + footer size
        /// </summary>
        public override int ConstantSize
        {
            // This is the base size plus the seven fixed bytes beyond the RMC text. The buffer
            // constructor subtracts this value, so changing it shifts the RMC length it computes.
            get { return base.ConstantSize + UNIT_U2H_GPS_MESSAGE_SIZE; }
        }

        #endregion

        #region IXmlSerializable Operations.

        /// <summary>
        /// IXmlSerializable Operations
        /// </summary>
        /// <param name="reader">The xml

        /// <see cref="System.Xml.XmlReader" />
        /// </param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // Call to base.
            base.ReadXml(reader);

            // Read till we get to our command
            reader.ReadToElement(COMMAND.Name);

            // Get the GPS RMC
            GPSRMC = reader.GetAttribute(RMC.Name);

	        // Get the time stamp
	        TimeStamp = DateTime.Parse(reader.GetAttribute(TIME_STAMP_FIELD_NAME), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// IXmlSerializable Operations
        /// </summary>
        /// <param name="writer">The xml

        /// <see cref="System.Xml.XmlWriter" />
        /// </param>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            // Call to base
            base.WriteXml(writer);

            // Write the command header
            writer.WriteStartElement(COMMAND.Name);

            // Write the GPS RMC
            writer.WriteAttributeString(RMC.Name, GPSRMC);
            // ToString uses the invariant culture and omits fractions of a second, so ReadXml's
            // DateTime.Parse round-trips to whole seconds.
            writer.WriteAttributeString(TIME_STAMP_FIELD_NAME, TimeStamp.ToString(CultureInfo.InvariantCulture));

            // End the command header
            writer.WriteEndElement();
        }

        #endregion

    }
}
