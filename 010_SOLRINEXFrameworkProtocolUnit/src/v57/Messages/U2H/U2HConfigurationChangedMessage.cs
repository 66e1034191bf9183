/*
 * Builds and parses a unit message that carries a start address, a variable-length block of data
 * bytes and a Unix-style timestamp field. The value constructor adds the three fields and
 * serializes them. The byte constructor declares the same fields, sizing the data field from
 * whatever follows the constant part, and then parses the buffer. Each setter writes its field and
 * re-serializes, and the XML methods write and read the same three values as attributes of one
 * element named after the command.
 */
using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System.Xml;
using System.Xml.Serialization;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    [Serializable]
    [XmlRoot("UI2MU2HConfigurationChangedMessage", Namespace = "http://www.vendor.example/")]
    public class U2HConfigurationChangedMessage : BaseU2HMessage, IU2HReadResponseMessage
    {
        #region CONSTANTS
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ConfigurationChanged.Command;
        /// <summary>
        /// Fixed part of the length: the StartAddress size plus 4 plus 1. The building constructor
        /// adds the data length to it, and ConstantSize adds it to the base size so the parsing
        /// constructor can size the data field.
        /// </summary>
        private static readonly int UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE = Fields.StartAddress.Size + 4 + 1;
        #endregion // CONSTANTS

        #region CTORs

        public U2HConfigurationChangedMessage()
            : this(0, 0, new byte[0], FastDateTime.Now)
        { }

        /// <summary>
        /// With 10 data bytes, the length given to the base is this fixed size plus 10; the sum is
        /// cast to Int16.
        /// </summary>
        public U2HConfigurationChangedMessage(UInt32 uiUnitId, int iStartAddress, byte[] bytarData, DateTime dtTimeStamp)
            : base(COMMAND, (Int16)(UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE + bytarData.Length), uiUnitId, false)
        {
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name, iStartAddress));
            AddField(new UnitMessageFieldBuffer(Fields.ResponseData.Name, bytarData));
            AddField(new UnixTimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        public U2HConfigurationChangedMessage(byte[] bytarReadResponseMessage)
            : base(COMMAND, bytarReadResponseMessage, false)
        {
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name));
            // Data length is the total message length minus ConstantSize, so a message 8 bytes
            // longer than the constant part gives an 8-byte data field.
            AddField(new UnitMessageFieldBuffer(Fields.ResponseData.Name, bytarReadResponseMessage.Length - ConstantSize));
            AddField(new UnixTimeStampField("TimeStamp"));
            // Parsing runs only once all three fields exist, added in the same order as in the
            // building constructor.
            BufferToFields();
        }
        #endregion // CTORs

        #region Properties

        public Int32 StartAddress
        {
            get { return (Int32)this[Fields.StartAddress.Name].GetValue(); }
            private set
            {
                (this[Fields.StartAddress.Name] as UnitMessageFieldInt).SetValue(value);
                FieldsToBuffer();
            }
        }

        public Byte[] Data
        {
            get { return (Byte[])this[Fields.ResponseData.Name].GetValue(); }
            private set
            {
                (this[Fields.ResponseData.Name] as UnitMessageFieldBuffer).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The cast to Byte keeps only the low 8 bits of the length, so 300 data bytes report 44.
        /// </summary>
        public Byte DataCount
        {
            get { return (Byte)Data.Length; }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this[Fields.TimeStampField.Name].GetValue(); }
            set
            {
                (this[Fields.TimeStampField.Name] as UnixTimeStampField).SetValue(value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            get { return (this[Fields.TimeStampField.Name] as SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field.ITimeStampField).IsValid; }
        }

        #endregion // Properties

        #region IXmlSerializable implementation
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            // Data arrives as base64. Each of these three setters re-serializes, so the buffer is
            // rebuilt after every assignment.
            Data = Convert.FromBase64String(reader.GetAttribute(Fields.ResponseData.Name));
            StartAddress = int.Parse(reader.GetAttribute(Fields.StartAddress.Name));
            // Parsed with the invariant culture, matching the way WriteXml formats it.
            TimeStamp = DateTime.Parse(reader.GetAttribute(Fields.TimeStampField.Name), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(Fields.ResponseData.Name, Convert.ToBase64String(Data));
            writer.WriteAttributeString(Fields.StartAddress.Name, StartAddress.ToString());
            writer.WriteAttributeString(Fields.TimeStampField.Name, TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
        #endregion // IXmlSerializable implementation

        public override int ConstantSize
        {
            // Adds the fixed part to the base constant size; the byte constructor depends on this
            // value to find where the data ends.
            get { return base.ConstantSize + UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE; }
        }
    }
}
