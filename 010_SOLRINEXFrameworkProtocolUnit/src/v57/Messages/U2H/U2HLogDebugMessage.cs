#region Using Directives

using System;

using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using SOLRINEX.Framework.Utils.Time;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    /// <summary>
    /// U2H Log Debug Message Definition
    /// The U2HLogDebugMessage Class Inherits from BaseU2HMessage 
    /// and implements IU2HLogDebugMessage.
    /// </summary>
    [XmlRoot("LogDebug")]
    public class U2HLogDebugMessage : BaseU2HMessage, IU2HLogDebugMessage
    {
        #region Member and Attributes

        /// <summary>
        /// This is the fixed part of the payload added to the base size; the variable log text
        /// comes on top of it.
        /// </summary>
        protected const int UNIT_U2H_LOG_DEBUG_MESSAGE_SIZE = 7;

        private const string TIME_STAMP_FIELD_NAME = "TimeStamp";

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.LogDebug.Command;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="U2HLogDebugMessage"/> class.
        /// </summary>
        public U2HLogDebugMessage() : this(0, string.Empty, FastDateTime.Now)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="uiUnitId">The unit ID</param>
        /// <param name="logMessage">The log message</param>
        /// <param name="dtTimeStamp">The log entry time</param>
        public U2HLogDebugMessage(uint uiUnitId, string logMessage, DateTime dtTimeStamp)
            : base(
                COMMAND, (short) (UNIT_U2H_LOG_DEBUG_MESSAGE_SIZE + logMessage.Length),
                uiUnitId, false)
        {
            // The string field is sized to the text's exact length, so the declared data length is
            // the fixed part plus the number of characters.
            AddField(new UnitMessageFieldString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.LogDebugData.Name, (short) logMessage.Length, logMessage));
            // The timestamp is added with no explicit name, while the byte-array constructor and
            // TimeStamp look it up as "TimeStamp"; that lookup only works if the field's default
            // name is the same.
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="logDebugMessage">The byte array</param>
        public U2HLogDebugMessage(byte[] logDebugMessage) : base(COMMAND, logDebugMessage, false)
        {
            // The text length is whatever is left after the fixed size; a 20-byte buffer with a
            // ConstantSize of 15 gives a 5-character string. ConstantSize here depends on the base
            // already holding the header.
            AddField(new UnitMessageFieldString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.LogDebugData.Name, (short) (logDebugMessage.Length - ConstantSize),
                                                (short) (logDebugMessage.Length - ConstantSize)));
            AddField(new TimeStampField(TIME_STAMP_FIELD_NAME));
            BufferToFields();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the log debug message.
        /// </summary>
        public string LogDebugData
        {
            get
            {
                return (string) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.LogDebugData.Name].GetValue();
            }


            private set
            {
                ((UnitMessageFieldString) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.LogDebugData.Name]).SetValue(value, false);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the log debug time stamp.
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return (DateTime) this[TIME_STAMP_FIELD_NAME].GetValue();
            }


            set
            {
                ((TimeStampField) this[TIME_STAMP_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid time stamp.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is valid time stamp; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidTimeStamp
        {
            get
            {
                return ((ITimeStampField) this[TIME_STAMP_FIELD_NAME]).IsValid;
            }
        }

        /// <summary>
        /// Gets the size of the messages in bytes.
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                // Fixed length excludes the text, so the byte-array constructor can take the text
                // length as the remainder.
                return base.ConstantSize + UNIT_U2H_LOG_DEBUG_MESSAGE_SIZE;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the read.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            LogDebugData = reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.LogDebugData.Name);
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Writes the write.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(
                SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.LogDebugData.Name, LogDebugData);
            writer.WriteAttributeString("TimeStamp",
                                        TimeStamp.ToString(CultureInfo.InvariantCulture));

            writer.WriteEndElement();
        }

        #endregion
    }
}
