using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// U2H read response message for GSM-400.
    /// This message is used by the unit to respond to a server Read request message.
    /// The message contains data that the unit retrieved from an external serial device, that is physically connected
    /// to it, and which ID was requested by the server.
    /// The data metadata consists of a starting address, and a count. (Single address data only, will have a count of 1)
    /// </summary>
    public class U2HReadResponseMessage : BaseU2HMessage, IU2HReadResponseMessage
    {
        #region Members
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ReadResponse.Command;
        /// <summary>
        /// Fixed part of the payload: start address, a 6-byte timestamp and one alignment byte. The
        /// response data has variable length and is added on top of this.
        /// </summary>
        private static readonly int UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE = v5.Message.Fields.StartAddress.Size +  // Start address size
                                                                          6 +                   // TimeStamp size
                                                                          1;                    // Alignment byte
        #endregion Members

        #region Init

        /// <summary>
        /// Creates a Read Response message that has incomplete buffer. 
        /// Use FieldsToBuffer() for preparing buffer.
        /// </summary>
        public U2HReadResponseMessage()
            : this(0, 0, new byte[0], DateTime.Now)
        { }

        /// <summary>
        /// Creates a U2H Read Response message.
        /// </summary>
        /// <param name="uiUnitId">The unit ID of the respective event.</param>
        /// <param name="iStartAddress">The response start address.</param>
        /// <param name="bytarData">The response data.</param>
        /// <param name="dtTimeStamp">The response timestamp.</param>
        public U2HReadResponseMessage(uint uiUnitId, int iStartAddress, byte[] bytarData, DateTime dtTimeStamp)
            : base(COMMAND, (short)(UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE + bytarData.Length), uiUnitId, false)
        {
            AddField(new UnitMessageFieldInt(v5.Message.Fields.StartAddress.Name, iStartAddress));
            // The buffer field takes the length of whatever array is passed, so an empty array
            // gives a response that holds only the address and timestamp.
            AddField(new UnitMessageFieldBuffer(ResponseData.Name, bytarData)); // Unknown size.
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// Creates a U2H Read Response message from a raw buffer, received from SIGFOX server (after decoding).
        /// </summary>
        /// <param name="bytarReadResponseMessage">The raw buffer.</param>
        public U2HReadResponseMessage(byte[] bytarReadResponseMessage)
            : base(COMMAND, bytarReadResponseMessage, false)
        {
            AddField(new UnitMessageFieldInt(v5.Message.Fields.StartAddress.Name));
            // The data length is not sent on the wire, so it is taken as whatever is left of the
            // buffer after the constant part. A buffer shorter than ConstantSize would give a
            // negative length.
            AddField(new UnitMessageFieldBuffer(ResponseData.Name, bytarReadResponseMessage.Length - ConstantSize)); // Unknown size.
            // The field order here must match the building constructor (address, data, timestamp),
            // because BufferToFields reads fields in the order they were added.
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        #endregion Init

        #region Public Accessors

        /// <summary>
        /// The start address of received data, as receiving unit done analyzing its size.
        /// </summary>
        public int StartAddress
        {
            get { return (int)this[v5.Message.Fields.StartAddress.Name].GetValue(); }
            private set { ((UnitMessageFieldInt)this[v5.Message.Fields.StartAddress.Name]).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// The data to be the response.
        /// </summary>
        public byte[] Data
        {
            get { return (byte[])this[v5.Message.Fields.ResponseData.Name].GetValue(); }
            private set { ((UnitMessageFieldBuffer)this[v5.Message.Fields.ResponseData.Name]).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Number of data bytes in the response.
        /// </summary>
        public byte DataCount
        {
            get { return (byte)Data.Length; }
        }

        /// <summary>
        /// Gets or sets the time stamp of this message.
        /// </summary>
        public DateTime TimeStamp
        {
            // The timestamp field is looked up by the literal "TimeStamp", so the name here, in
            // the constructors and in the XML must stay the same.
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set { ((TimeStampField)this["TimeStamp"]).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Indicates if the message time stamp is valid.
        /// </summary>
        public bool IsValidTimeStamp { get { return ((ITimeStampField)this["TimeStamp"]).IsValid; } }
        public override int ConstantSize
        {
            get { return (base.ConstantSize + UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE); }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            // Data is read first so that later setters rebuild the buffer with the right data
            // length; the data travels in XML as Base64.
            Data = Convert.FromBase64String(reader.GetAttribute(ResponseData.Name));
            StartAddress = int.Parse(reader.GetAttribute(v5.Message.Fields.StartAddress.Name));
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(ResponseData.Name, Convert.ToBase64String(Data));
            writer.WriteAttributeString(v5.Message.Fields.StartAddress.Name, StartAddress.ToString());
            // DateTime.ToString and DateTime.Parse use the invariant culture, so the XML reads back on
            // any machine.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
