namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    #region usings

    using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    using System;
    using System.Globalization;
    using System.Xml;

    using Base.Interface.Exceptions;
    using Base.Serialization;
    using Commands;
    using Message;
    using Message.Field;
    using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

    using Utils.Time;

    using JetBrains.Annotations;

    #endregion

    /// <summary>
    /// This message is sent from Unit to Server  to inform the Server that the PIS did not process the command correctly
    /// </summary>
    public class U2HNakMessage : BaseU2HMessage, IU2HNakMessage
    {
        #region Fields

        /// <summary>
        /// The COMMAND for this message 
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Nak.Command;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Create a U2HNakMessage
        /// </summary>
        public U2HNakMessage()
            : this(0, 0, 0, FastDateTime.Now)
        {
        }

        /// <summary>
        /// Create a U2HNakMessage
        /// </summary>
        /// <param name="uiUnitId"> The unit id </param>
        /// <param name="byteAckMessage"> The message </param>
        /// <param name="bytErrorCode"> The error code </param>
        /// <param name="dtTimeStamp"> The time stamp </param>
        public U2HNakMessage(
            uint uiUnitId,
            byte byteAckMessage,
            byte bytErrorCode,
            DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            // Wire order is the acknowledged command, then the error code, then the timestamp; the
            // parsing constructor adds them in the same order.
            this.AddField(new UnitMessageFieldByte(Fields.AckCommand.Name, byteAckMessage));
            this.AddField(new UnitMessageFieldByte(Fields.ErrorCode.Name, bytErrorCode));
            this.AddField(new TimeStampField(dtTimeStamp));

            // Serializes the three fields into the buffer sized by COMMAND.DataLength.
            this.FieldsToBuffer();
        }

        /// <summary>
        /// This constructor is used when reading data from the transport layer.
        /// 
        /// Create a U2HMessages
        /// </summary>
        /// <param name="bytarNakMessage"> The data </param>
        public U2HNakMessage([NotNull] byte[] bytarNakMessage)
            : base(COMMAND, bytarNakMessage)
        {
            // Unlike the ME messages, this constructor does no length check before parsing the
            // buffer.
            this.AddField(new UnitMessageFieldByte(Fields.AckCommand.Name));
            this.AddField(new UnitMessageFieldByte(Fields.ErrorCode.Name));
            // The timestamp field is keyed by the literal "TimeStamp"; the properties and the XML
            // code look it up by that same string.
            this.AddField(new TimeStampField("TimeStamp"));

            this.BufferToFields();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get/Set Acknowledged message for this Nak
        /// </summary>
        public byte AckCommand
        {
            get
            {
                return (byte)this[Fields.AckCommand.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.AckCommand.Name]).SetValue(value);
                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Get/Set the Error code
        /// </summary>
        public byte ErrorCode
        {
            get
            {
                return (byte)this[Fields.ErrorCode.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.ErrorCode.Name]).SetValue(value);
                this.FieldsToBuffer();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get/Set the Timestamp
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                // This is a stored field, unlike the ME messages, where the timestamp comes from
                // the location data.
                return (DateTime)this["TimeStamp"].GetValue();
            }

            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                // Rebuilds the buffer so the binary timestamp matches the new value.
                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Return true if this TimeStamp is valid
        /// </summary>
        public bool IsValidTimeStamp
        {
            get
            {
                // Validity comes from the timestamp field itself, through the ITimeStampField
                // interface.
                return ((SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field.ITimeStampField)this["TimeStamp"]).IsValid;
            }
        }

        /// <summary>
        /// Get the Constant size of the message
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                // The payload is 1 byte for the acknowledged command, 1 for the error code and 1
                // more byte, so the total is 3 if both field sizes are 1.
                return base.ConstantSize + UNIT_U2H_NAK_MESSAGE_SIZE;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// This object read the xml
        /// </summary>
        /// <param name="reader"> The reader. </param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Here the element name comes from this.Command, while the other messages use the
            // static COMMAND.
            reader.ReadToElement(this.Command.Name);

            this.AckCommand = byte.Parse(reader.GetAttribute(Fields.AckCommand.Name));

            this.ErrorCode = byte.Parse(reader.GetAttribute(Fields.ErrorCode.Name));

            // DateTime.Parse uses the invariant culture and keeps the kind, matching the round-trip
            // format written by WriteXml.
            this.TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        /// <summary>
        /// This object write the xml
        /// </summary>
        /// <param name="writer"> XmlWriter to write it to </param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(this.Command.Name);

            writer.WriteAttributeString(
                Fields.AckCommand.Name,
                this.AckCommand.ToString());

            writer.WriteAttributeString(
                Fields.ErrorCode.Name,
                this.ErrorCode.ToString());

            // The timestamp is written in the invariant round-trip format; ReadXml parses it with
            // DateTime.Parse.
            writer.WriteAttributeString(
                "TimeStamp",
                this.TimeStamp.ToString("o", CultureInfo.InvariantCulture));

            writer.WriteEndElement();
        }

        #endregion

        #region Constants

        /// <summary>
        /// Constant size for the Nak message
        /// </summary>
        private static readonly int UNIT_U2H_NAK_MESSAGE_SIZE = Fields.AckCommand.Size
                                                                + Fields.ErrorCode.Size
                                                                + 1;

        #endregion
    }
}
