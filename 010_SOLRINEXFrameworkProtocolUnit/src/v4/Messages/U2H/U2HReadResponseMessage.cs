/*
 * Represents the unit's answer to a memory read: a four-character start address followed by the
 * raw bytes that were read, so the data length differs from message to message. The build
 * constructor declares 4 plus the data size. The parse constructor derives the data size from the
 * buffer length instead. The XML form carries the address as decimal and the bytes as Base64, and
 * ReadXml rebuilds the buffer from the fields it has set.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    /// <summary>
    /// Answer to a parameter read (variable length): the start address as four hex characters,
    /// then the bytes read, carried raw as the Dallas data is.
    /// </summary>
    public class U2HReadResponseMessage : BaseU2HMessage, IU2HReadResponseMessage
    {
        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ReadResponse.Command;

        private const string START_ADDRESS_FIELD_NAME = "StartAddress";
        private const string DATA_FIELD_NAME = "Data";
        private const short START_ADDRESS_FIELD_SIZE = 4;
        /// <summary>
        /// Equals the 15-character U2H envelope that BaseU2HMessages adds to the data length.
        /// </summary>
        private const int COMMAND_LENGTH_NO_DATA = 15;

        public U2HReadResponseMessage()
            : this(0, 0, new byte[0])
        {
        }

        /// <summary>
        /// A 10-byte read declares a data length of 14. bytarData must not be null, because its
        /// Length is read before any field is built.
        /// </summary>
        public U2HReadResponseMessage(uint uiUnitId, short shStartAddress, byte[] bytarData)
            : base(uiUnitId, COMMAND, (short)(START_ADDRESS_FIELD_SIZE + bytarData.Length))
        {
            AddField(new UnitMessageFieldShort(START_ADDRESS_FIELD_NAME, shStartAddress));
            AddField(new UnitMessageFieldBuffer(DATA_FIELD_NAME, bytarData));
            FieldsToBuffer();
        }

        public U2HReadResponseMessage(byte[] bytarMessage)
            : base(COMMAND, bytarMessage)
        {
            AddField(new UnitMessageFieldShort(START_ADDRESS_FIELD_NAME));
            // The data size is what remains after the envelope and the address; a 29-character
            // buffer leaves 29 - 15 - 4 = 10 bytes.
            AddField(new UnitMessageFieldBuffer(DATA_FIELD_NAME, bytarMessage.Length - COMMAND_LENGTH_NO_DATA - START_ADDRESS_FIELD_SIZE));
            BufferToFields();
        }

        public int StartAddress
        {
            get { return (short)this[START_ADDRESS_FIELD_NAME].GetValue(); }
        }

        public byte[] Data
        {
            get { return (byte[])this[DATA_FIELD_NAME].GetValue(); }
        }

        public byte DataCount
        {
            // The length is cast to byte, so only data of 0 to 255 bytes reports its true count.
            get { return (byte)Data.Length; }
        }

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            ((UnitMessageFieldShort)this[START_ADDRESS_FIELD_NAME]).SetValue(short.Parse(reader.GetAttribute(START_ADDRESS_FIELD_NAME)));
            this[DATA_FIELD_NAME].SetValue(Convert.FromBase64String(reader.GetAttribute(DATA_FIELD_NAME)));
            // Serializing last makes the buffer and the checksum reflect both values read from
            // XML.
            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(START_ADDRESS_FIELD_NAME, StartAddress.ToString());
            // Base64 carries the raw bytes, which need not be valid text.
            writer.WriteAttributeString(DATA_FIELD_NAME, Convert.ToBase64String(Data));
            writer.WriteEndElement();
        }

        #endregion
    }
}
