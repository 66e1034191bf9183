using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// Message for Unit Debug Log Messages
    /// 
    /// Implements XML Serialization for Unit Debug Log Message object.<br/>
    /// <br/><b>LogDebugMessage.logMessage</b> - Variable Size Character Data Array
    /// <br/><b>LogDebugMessage.TimeStamp</b> - 4 byte Time Stamp of this message as seen by the Unit     
    /// <br/><br/>
    /// <b>Instantiation over the wire:</b><br/>
    /// Expected: e1 d3 80 causes var command of 0xC0 with Variable Length
    /// If LogDebugData Data is 13 length e.g. e2e2 60 58fb3654 3e54545373657474696e67207a65726f2e x 4 92792f1a 2ae44a1e<br/> 
    /// <br/>
    /// Underlying structure:
    /// UnitStringFieldEX = Second string is Variable Length, First string is Max Length i.e. 
    /// If Packet Length = 13 e.g. e2e260503d4e0e00fd3f3ee6e54545373657474696e67207a65726f2eb2b3b2f0
    /// 4 byte header + 0x2d (Packet length)  + 4 byte body header + variableString(7) - 4 bytes for length + 4 for time stamp
    /// command = var 0x2d, logDebugData = e54545373657474696e67207a65726f2e which is var length
    /// <br/>
    /// </summary>
    [CLSCompliant(false)]  // Used exclusively by XMLSerializer which is not CLS compliant.
    [ComVisible(false)]    // Used by Rules Engine to register message types - doesn't do well with XML stuff enabled
    public class U2HLogDebugMessage : BaseU2HMessage, IU2HLogDebugMessage
    {
        /// <summary>
        /// This is the fixed part of the log body that is added to the text length. For a
        /// 13-character log, the data length is 7 + 13 = 20.
        /// </summary>
        protected const int UNIT_U2H_LOG_DEBUG_MESSAGE_SIZE = 7;

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.LogDebug.Command;

        // ********************************************************************************************
        #region Construction - Serialization

        /// <summary>
        /// Ctor - Create a message with specified valuse for inspection or sending to another unit.
        /// </summary>
        public U2HLogDebugMessage()
            : this(0, string.Empty, FastDateTime.Now)
        { }

        #endregion

        // ********************************************************************************************
        #region Construction

        /// <summary>
        /// Build message (ctor) for the LogDebugMessage and all fields
        /// </summary>
        /// <param name="uiUnitId">The unit Id</param>
        /// <param name="logMessage"> the log Message</param> 
        /// <param name="dtTimeStamp">TimeStamp from Unit</param>
        public U2HLogDebugMessage(uint uiUnitId, string logMessage, DateTime dtTimeStamp)
            : base(COMMAND, (short)(UNIT_U2H_LOG_DEBUG_MESSAGE_SIZE + logMessage.Length), uiUnitId, false)
        {

            // The field's size and its content are both set from the given text, so the text is
            // stored at its own length with no padding.
            AddField(new UnitMessageFieldString(Fields.LogDebugData.Name,
                                                    (short)logMessage.Length, logMessage));
            // This timestamp field gets no explicit name, while the properties look it up as
            // "TimeStamp".
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
            

        }

        /// <summary>
        /// Ctor for incoming LogDebugMessages.
        /// The string length is the message length minus the constant size.
        /// </summary>
        /// <param name="logDebugMessage">A log message created by the unit</param>
        public U2HLogDebugMessage(byte[] logDebugMessage)
            : base(COMMAND, logDebugMessage, false)
        {

            // The text length is not sent on the wire. It is taken as the total received length
            // minus ConstantSize, so a buffer shorter than ConstantSize gives a negative length.
            AddField(new UnitMessageFieldString(Fields.LogDebugData.Name,
                                                    (short)(logDebugMessage.Length - ConstantSize),
                                                    (short)(logDebugMessage.Length - ConstantSize)));

            // This must be added after the text field, because the unit's timestamp follows the
            // variable-length text in the buffer.
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();

        }

        #endregion

        // ********************************************************************************************
        #region Properties

        /// <summary>
        /// The log message String 
        /// </summary>
        public string LogDebugData
        {
            get { return (string)this[Fields.LogDebugData.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldString)this[Fields.LogDebugData.Name]).SetValue(value, false);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The TimeStamp of this message as seen by the unit
        /// </summary>
        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Returns whether the timestamp coming from the unit is valid or is greater than config limit.
        /// </summary>
        public bool IsValidTimeStamp { get { return (((ITimeStampField)this["TimeStamp"]).IsValid); } }

        #endregion

        // ********************************************************************************************
        #region Overrides

        /// <summary>
        /// ConstantSize 
        /// </summary>
        public override int ConstantSize { get { return base.ConstantSize + UNIT_U2H_LOG_DEBUG_MESSAGE_SIZE; } }

        #endregion

        // ********************************************************************************************
        #region XML Serialization

        /// <summary>
        /// Read the XMl
        /// </summary>
        public override void ReadXml(XmlReader reader)
    {
        base.ReadXml(reader);
        reader.ReadToElement(COMMAND.Name);

        // GetAttribute returns null when the attribute is absent, and that null is passed straight
        // to the string field.
        LogDebugData = reader.GetAttribute(Fields.LogDebugData.Name);
        TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Write the XML
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        writer.WriteStartElement(COMMAND.Name);
        writer.WriteAttributeString(Fields.LogDebugData.Name, LogDebugData);
        // Written with the invariant culture, which is how ReadXml parses it back.
        writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
        writer.WriteEndElement();
    } 


        #endregion
    }
}
