#region Using Directives

using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// Implementation fo Calibration Acknowledgment Message to be sent from Unit to Host.
    /// </summary>
    /// <remarks><para>Message is in <code>BaseUnitU2HMessage</code> class.</para>
    /// <para>Message implements IU2HCalibAckMessage,
    /// so please refere to that class for more about message content.</para></remarks>
    /// <example>
    /// <code>
    /// public U2HCalibAckMessage()
    /// public U2HCalibAckMessage(uint uiUnitId, short shXBias, short shYBias, short shZBias, DateTime dtTimeStamp)
    /// public U2HCalibAckMessage(byte[] bytarCalibAckMessage)
    /// </code>
    /// </example>
    /// <para></para>
    /// <para>Message format:</para>
    /// <para>| Actual Data | Length | Description                         |</para>
    /// <para>----------------------------------------------------------</para>
    /// <para>| full message|        | General message structure           |</para>
    /// <para>| data        | len    | Entire message without the message  |</para>
    /// <para>|             |        | head and without the length         |</para>
    /// <para>|             |        | and checksum bytes.                 |</para>
    /// <para>| head        | 8      | Message head contain the            |</para>
    /// <para>|             |        | following fields:                   |</para>
    /// <para>|             | 4      | Constant Head                       |</para>
    /// <para>|             | 2      | Unit ID                             |</para>
    /// <para>|             | 1      | Message Type                        |</para>
    /// <para>|             | 1      | Message Command                     |</para>
    /// <para>|             | 2      | Message Sequence                    |</para>
    /// <para>| length      | 1      | Total message length                |</para>
    /// <para>| x bias      | 2      | Value of liquid sensor lower band.  |</para>
    /// <para>| y bias      | 2      | Value of Z axis level in default    |</para>
    /// <para>|             |        | orientation (not used in this       |</para>
    /// <para>|             |        | version).                           |</para>
    /// <para>| z bias      | 2      | Value of gravity without            |</para>
    /// <para>|             |        | acceleration in default unit        |</para>
    /// <para>|             |        | orientation.                        |</para>
    /// <para>| time stamp  | 6      | Indicates the time and date the     |</para>
    /// <para>|             |        | message was created by the Unit.    |</para>
    /// <para>| crc         | 1      | Checks total message sent is        |</para>
    /// <para>|             |        | correct.                            |</para>
    /// <para>----------------------------------------------------------</para>
    /// <para>When creating this message the values are placed in the
    /// buffer.</para>
    public class U2HCalibAckMessage : BaseU2HMessage,
                                      IU2HCalibAckMessage
    {
        #region Fields

        /// <summary>
        /// Unit to Host Calibration Acknowledgment Command
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.CalibAck.Command;

        /// <summary>
        /// Unit to Host Calibration Acknowledgment Message Size
        /// </summary>
        // Biases, TimeStamp (6) and TimeStamp Validity (1)
        public static readonly int UNIT_U2H_CALIB_ACK_MESSAGE_SIZE = Fields.XBias.Size +
                                                                     Fields.YBias.Size +
                                                                     Fields.ZBias.Size +
                                                                     6 +
                                                                     1;

        #endregion

        #region CTORs & Dtor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public U2HCalibAckMessage()
            : this(0, 0, 0, 0, DateTime.Now)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="U2HCalibAckMessage"/> class.
        /// </summary>
        /// <param name="uiUnitId">The unit id.</param>
        /// <param name="shXBias">The X bias.</param>
        /// <param name="shYBias">The Y bias.</param>
        /// <param name="shZBias">The Z bias.</param>
        /// <param name="dtTimeStamp">The time stamp.</param>
        public U2HCalibAckMessage(uint uiUnitId, short shXBias, short shYBias, short shZBias, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // Fields are added in wire order: X, Y and Z bias, then the time stamp. BufferToFields
            // in the byte-array constructor uses the same order, so reordering one list without
            // the other shifts every value.
            AddField(new UnitMessageFieldShort(Fields.XBias.Name, shXBias));
            AddField(new UnitMessageFieldShort(Fields.YBias.Name, shYBias));
            AddField(new UnitMessageFieldShort(Fields.ZBias.Name, shZBias));
            AddField(new TimeStampField(dtTimeStamp));
            // Writes the field values into the message buffer, so the bytes match the values given
            // to the constructor.
            FieldsToBuffer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="U2HCalibAckMessage"/> class.
        /// </summary>
        /// <param name="bytarCalibAckMessage">The byte array of the calibration acknowledgment message.</param>
        public U2HCalibAckMessage(byte[] bytarCalibAckMessage)
            : base(COMMAND, bytarCalibAckMessage, false)
        {
            // These fields are created without values and must follow the same order as the value
            // constructor. BufferToFields below fills them from the received bytes.
            AddField(new UnitMessageFieldShort(Fields.XBias.Name));
            AddField(new UnitMessageFieldShort(Fields.YBias.Name));
            AddField(new UnitMessageFieldShort(Fields.ZBias.Name));
            // The name "TimeStamp" must match the key used by the TimeStamp and IsValidTimeStamp
            // properties and by the XML attribute, or those lookups will not find this field.
            AddField(new TimeStampField("TimeStamp"));
            // Parsing runs only after all fields are added, because it walks the registered fields
            // to know which bytes belong to which value.
            BufferToFields();
        }

        #endregion

        #region IU2HCalibAckMessage Members

        /// <summary>
        /// Gets or sets the X bias.
        /// </summary>
        /// <value>The X bias.</value>
        public short XBias
        {
            // The field stores its value as an object, so the cast must match the short given to
            // UnitMessageFieldShort.
            get { return (short) this[Fields.XBias.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldShort) this[Fields.XBias.Name]).SetValue(value);
                // Every setter rewrites the buffer, so the bytes never fall behind a changed field
                // value.
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the Y bias.
        /// </summary>
        /// <value>The Y bias.</value>
        public short YBias
        {
            get { return (short) this[Fields.YBias.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldShort) this[Fields.YBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the Z bias.
        /// </summary>
        /// <value>The Z bias.</value>
        public short ZBias
        {
            get { return (short) this[Fields.ZBias.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldShort) this[Fields.ZBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>The time stamp.</value>
        public DateTime TimeStamp
        {
            // Uses the literal key "TimeStamp" shared by all these messages rather than an entry
            // from Fields.
            get { return (DateTime) this["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField) this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the time stamp data is valid.
        /// </summary>
        /// <value><c>true</c> if time stamp is Valid; otherwise, <c>false</c>.</value>
        public bool IsValidTimeStamp
        {
            // The validity flag is read from the time stamp field itself. It is the extra byte
            // counted after the six time-stamp bytes in the message size.
            get { return ((ITimeStampField) this["TimeStamp"]).IsValid; }
        }


        /// <summary>
        /// Gets the total size of the buffer.
        /// </summary>
        /// <value>The total size of the buffer.</value>
        public override int ConstantSize
        {
            // The payload size adds three biases, six time-stamp bytes and one validity byte to
            // the base size.
            get { return base.ConstantSize + UNIT_U2H_CALIB_ACK_MESSAGE_SIZE; }
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> stream from which the object is deserialized.</param>
        /// <overloads>
        /// <summary>Generates an object from its XML representation. Called by XmlSerializer.</summary>
        /// <summary>Converts an XML document to an instance of the object that implements the <see cref="T:System.Xml.Serialization.IXmlSerializable"/> interface.</summary>
        /// </overloads>
        /// <remarks>
        /// <para>Implementations of this method must return an initialized instance of the type
        /// that implements the interface.</para>
        /// <para>When you implement the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"/> method you must not read past the element you serializing.</para>
        /// </remarks>
        public override void ReadXml(XmlReader reader)
        {
            // The base reads the shared header first. This message's element is read after it, so
            // the read order must mirror WriteXml.
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // Int16.Parse throws if an attribute is missing or out of short range. Each setter
            // also rebuilds the buffer.
            XBias = Int16.Parse(reader.GetAttribute(Fields.XBias.Name));
            YBias = Int16.Parse(reader.GetAttribute(Fields.YBias.Name));
            ZBias = Int16.Parse(reader.GetAttribute(Fields.ZBias.Name));
            // Parsed with invariant round-trip rules, matching the format used in WriteXml, so the
            // XML round-trips between machines regardless of culture.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter"/> stream to which the object is serialized.</param>
        /// <overloads>
        /// <summary>
        /// Converts an object into its XML representation. Called by XmlSerializer.
        /// </summary>
        /// <summary>
        /// Converts an object to its XML representation.
        /// </summary>
        /// </overloads>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.XBias.Name, XBias.ToString());
            writer.WriteAttributeString(Fields.YBias.Name, YBias.ToString());
            writer.WriteAttributeString(Fields.ZBias.Name, ZBias.ToString());
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
